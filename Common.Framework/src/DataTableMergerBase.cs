/*
 * Abstract base for mergers with one or more source tables and a target data set; subclasses read
 * both through the overridable properties and do the work in Merge.
 */
using Common.Logging;

namespace Common.Framework
{
	public abstract class DataTableMergerBase:
		IDataMerger
	{
		private IDataTable[] itsMergeFromDataTable;
		private IDataSet itsMergeToDataSet;

		protected DataTableMergerBase(IDataSet mergeToDataSet, params IDataTable[] mergeFromDataTables)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataTableMergerBase] called");
			// With no tables passed, params gives an empty array rather than null.
			itsMergeFromDataTable = mergeFromDataTables;
			itsMergeToDataSet = mergeToDataSet;
		}

		protected virtual IDataTable[] MergeFrom
		{
			get
			{
				return itsMergeFromDataTable;
			}
		}

		protected virtual IDataSet MergeTo
		{
			get
			{
				return itsMergeToDataSet;
			}
		}

		#region IDataMerger Members

		public abstract void Merge();

		#endregion

		private static ILog theLog = new LoggerManager().GetLogger(typeof(DataTableMergerBase));
	}
}
