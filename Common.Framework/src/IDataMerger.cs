/*
 * One operation that merges data into the merger's target.
 */
namespace Common.Framework
{
	public interface IDataMerger
	{
	void Merge();
	}
}
