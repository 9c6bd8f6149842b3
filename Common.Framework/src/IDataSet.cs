/*
 * Wrapper over a System.Data DataSet with load mode, clearing, accepting changes, merging from
 * sets or tables, and removing relations.
 */
using System.Data;

namespace Common.Framework
{
	public interface IDataSet
	{
		void AcceptChanges();
		void BeginLoadData();
		void Clear();
		void EndLoadData();
		void Merge(IDataSet sourceToMergeFrom);
		void Merge(IDataTable sourceToMergeFrom);
		void RemoveRelations();
		DataSet DataSet { get; }
	}
}
