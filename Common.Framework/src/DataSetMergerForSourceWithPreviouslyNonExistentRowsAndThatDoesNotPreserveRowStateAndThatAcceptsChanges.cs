/*
 * Extends the base data set merge so that, after it runs, every target row still in the Added
 * state is accepted and becomes Unchanged. Only target tables whose names also appear in the
 * source are visited.
 */
using System;
using System.Data;

using Common.Logging;



namespace Common.Framework
{
	public class DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowStateAndThatAcceptsChanges:
		DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowState
	{
		public DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowStateAndThatAcceptsChanges(IDataSet mergeFromDataSet, IDataSet mergeToDataSet):
			base(mergeFromDataSet, mergeToDataSet)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowStateAndThatAcceptsChanges] called");
		}

		protected override void InternalMerge()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");
			// Runs first so the accepted states cover whatever the base merge wrote into the
			// target.
			base.InternalMerge();
			foreach (DataTable table in MergeFrom.DataSet.Tables)
			{
				// Tables found only in the target are skipped, so their Added rows keep that
				// state.
				if (MergeTo.DataSet.Tables.Contains(table.TableName))
				{
					foreach (DataRow row in MergeTo.DataSet.Tables[table.TableName].Rows)
					{
						if (row.RowState.Equals(DataRowState.Added)) row.AcceptChanges();
					}
				}
			}
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowStateAndThatAcceptsChanges));
	}
}
