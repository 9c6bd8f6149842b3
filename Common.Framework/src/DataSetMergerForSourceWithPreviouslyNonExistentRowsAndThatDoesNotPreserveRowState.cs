using System.Data;
using Common.Logging;

namespace Common.Framework
{
    public class DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowState : DataSetMergerBase
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowState));

        public DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowState(IDataSet mergeFromDataSet, IDataSet mergeToDataSet) : base(mergeFromDataSet, mergeToDataSet)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesNotPreserveRowState] called");
        }

        protected override void InternalMerge()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");
            //      When DataSet.Merge is called by default the resultant rows in the merged to dataset
            //      should be set to RowState.Unchanged with no values in their Original properties.
            //      The following code achieves this.
            MergeTo.BeginLoadData();
            // Accepting pending changes first leaves every existing row Unchanged with no original
            // values, so the rows the merge adds are the only changes left.
            MergeTo.AcceptChanges();

            var columnExpressionSwitcher = new ColumnExpressionSwitcher(MergeTo);
            // Computed columns are switched off during the merge and back on afterwards. Merged
            // values are then taken as they are instead of being checked against expressions.
            columnExpressionSwitcher.DisableExpressions();

            try
            {
                MergeTo.Merge(MergeFrom);
            }
            finally
            {
                columnExpressionSwitcher.EnableExpressions();
                // Ends the BeginLoadData above, which turned off notifications, index upkeep and
                // constraints for the merge, also when the merge throws.
                MergeTo.EndLoadData();
            }
        }
    }
}
