using System;
using System.Data;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Merges the given tables into the target data set and then accepts every row that the merge
	/// left in the Added state, so those rows read as Unchanged afterwards.
	/// </summary>
	public class DataTableMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState : DataTableMergerBase
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DataTableMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState));

		public DataTableMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState(IDataSet mergeToDataSet, params IDataTable[] mergeFromDataTables)
			: base(mergeToDataSet, mergeFromDataTables)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataTableMergerThatRemovesAllRowsFromMergedIntoDataTableBeforeMerge] called");
		}

		#region Implementation of IDataMerger

		public override void Merge()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");

			// Loading mode and expression disabling must be in place before any table is merged,
			// and they are undone in DoPostMerge, or in the catch below when a merge fails.
			ColumnExpressionSwitcher switcher = DoPreMerge(MergeTo, MergeFrom);

			// merge all tables
			try
			{
				foreach (var table in MergeFrom) MergeTo.Merge(table);
			}
			catch
			{
				switcher.EnableExpressions();
				MergeTo.EndLoadData();
				throw;
			}

			// Runs only when every merge succeeds; on an exception above, expressions are re-enabled
			// and loading mode is ended before the exception is rethrown.
			DoPostMerge(MergeTo, switcher);
		}

		#endregion

		protected virtual void DoPostMerge(IDataSet dataSetToMergeInto, ColumnExpressionSwitcher switcher)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DoPostMerge] called");

			switcher.EnableExpressions();
			foreach (var dataTable in MergeFrom)
			{
				// Source tables with no same-named table in the target are skipped.
				if (MergeTo.DataSet.Tables.Contains(dataTable.DataTable.TableName))
				{
					foreach (DataRow newRow in MergeTo.DataSet.Tables[dataTable.DataTable.TableName].Rows)
					{
						// Only Added rows are accepted here, so Modified and Deleted rows keep
						// their pending state.
						if (newRow.RowState.Equals(DataRowState.Added)) newRow.AcceptChanges();	
					}
				}
			}
			dataSetToMergeInto.EndLoadData();
		}

		protected virtual ColumnExpressionSwitcher DoPreMerge(IDataSet dataSetToMergeInto, IDataTable[] mergeFrom)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DoPreMerge] called");

			// Loading mode must be closed by the EndLoadData call in DoPostMerge.
			dataSetToMergeInto.BeginLoadData();

			// create switcher and disable the expressions so that the merge does not barf
			var switcher = new ColumnExpressionSwitcher(dataSetToMergeInto);
			switcher.DisableExpressions();

			return switcher;
		}
	}
}
