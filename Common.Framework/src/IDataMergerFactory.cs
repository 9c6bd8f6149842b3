/*
 * Makes mergers: tables into a set (target first), or set-to-set (source first).
 */
namespace Common.Framework
{
	public interface IDataMergerFactory
	{
		IDataMerger Create(IDataSet mergeTo, params IDataTable[] mergeFrom);
		IDataMerger Create(IDataSet mergeFrom, IDataSet mergeTo);
	}
}
