/*
 * Replaces the target's contents with the source's contents. DoPreMerge puts the target into load
 * mode, clears all its rows and disables its column expressions. It returns the switcher that did
 * this, and InternalMerge then merges the source in. DoPostMerge runs in a finally block, so
 * expressions come back and load mode ends even when the merge throws. Both hooks are virtual; an
 * override of DoPreMerge must return the switcher that DoPostMerge is to re-enable.
 */
using Common.Logging;

namespace Common.Framework
{
    public class DataSetMergerThatRemovesAllRowsFromMergedIntoDataSetBeforeMerge : DataSetMergerBase
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (DataSetMergerThatRemovesAllRowsFromMergedIntoDataSetBeforeMerge));

        public DataSetMergerThatRemovesAllRowsFromMergedIntoDataSetBeforeMerge(IDataSet mergeFromDataSet, IDataSet mergeToDataSet) : base(mergeFromDataSet, mergeToDataSet)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerThatRemovesAllRowsFromMergedIntoDataSetBeforeMerge] called");
        }

        protected virtual void DoPostMerge(IDataSet dataSetToMergeInto, ColumnExpressionSwitcher switcher)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DoPostMerge] called");
            // Expressions are re-enabled before EndLoadData, so the constraint and index rebuild
            // sees the restored columns.
            switcher.EnableExpressions();
            dataSetToMergeInto.EndLoadData();
        }

        protected virtual ColumnExpressionSwitcher DoPreMerge(IDataSet dataSetToMergeInto)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DoPreMerge] called");

            dataSetToMergeInto.BeginLoadData();
            // Clear empties every table of the set and keeps its schema, so after the merge only
            // the source's rows remain.
            dataSetToMergeInto.Clear();

            ColumnExpressionSwitcher switcher = new ColumnExpressionSwitcher(dataSetToMergeInto);
            switcher.DisableExpressions();
            return switcher;
        }

        protected override void InternalMerge()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");

            ColumnExpressionSwitcher switcher = DoPreMerge(MergeTo);

            try
            {
                MergeTo.Merge(MergeFrom);
            }
            finally
            {
                // Runs on success and on failure alike.
                DoPostMerge(MergeTo, switcher);
            }
        }
    }
}
