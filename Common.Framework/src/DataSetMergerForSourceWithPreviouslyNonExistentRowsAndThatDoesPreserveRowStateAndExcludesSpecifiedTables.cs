/*
 * Merges every table of a source data set into a target data set, except tables named in an
 * exclusion list. Names are compared without regard to case or surrounding spaces. InternalMerge
 * brackets the work with BeginLoadData and EndLoadData on the target, and calls DisableExpressions
 * before the table loop and EnableExpressions after it on a ColumnExpressionSwitcher built for the
 * target.
 */
#region usings

using System;
using System.Collections.Generic;
using Common.Logging;

#endregion

namespace Common.Framework
{
	public class DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowStateAndExcludesSpecifiedTables 
		: DataSetMergerBase
	{
		#region Class Data

		private static ILog theLog =
			new LoggerManager().GetLogger(typeof (DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowStateAndExcludesSpecifiedTables));

		#endregion
 
		#region Private Data

		private IList<string> itsTablesToExclude;

		#endregion

		#region Constructors

		public DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowStateAndExcludesSpecifiedTables(
			IDataSet mergeFromDataSet, IDataSet mergeToDataSet, IEnumerable<string> tablesToExclude)
			: base(mergeFromDataSet, mergeToDataSet)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowState] called");

			// Names are stored upper-cased and trimmed, so " orders " excludes a table named
			// "Orders". A null tablesToExclude or a null entry throws here.
			itsTablesToExclude = new List<string>();

			foreach (string table in tablesToExclude)
				itsTablesToExclude.Add(table.ToUpper().Trim());
		}

		#endregion

		#region Others

		protected override void InternalMerge()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");

			MergeTo.BeginLoadData();

			var columnExpressionSwitcher = new ColumnExpressionSwitcher(MergeTo);
			// Expressions are disabled after BeginLoadData and re-enabled before EndLoadData, so
			// the two brackets nest.
			columnExpressionSwitcher.DisableExpressions();

			try
			{
				foreach (System.Data.DataTable table in MergeFrom.DataSet.Tables)
				{
					// Each table kept is wrapped in DataTableImp and merged separately, in the
					// source's table order.
					if (!itsTablesToExclude.Contains(table.TableName.ToUpper().Trim()))
						MergeTo.Merge(new DataTableImp(table));
				}
			}
			finally
			{
				// Also when a merge throws, the two brackets are closed.
				columnExpressionSwitcher.EnableExpressions();

				MergeTo.EndLoadData();
			}
		}

		#endregion
	}
}
