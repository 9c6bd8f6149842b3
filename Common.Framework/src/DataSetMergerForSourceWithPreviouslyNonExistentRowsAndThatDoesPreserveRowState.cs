/*
 * Merges the source set into the target through DataSetMergerBase's InternalMerge hook and keeps
 * the rows already in the target. The target is put into load mode and its column expressions are
 * switched off before the merge. Both are restored in a finally block, so a failed merge does not
 * leave the target half-configured.
 */
using Common.Logging;

namespace Common.Framework
{
    public class DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState : DataSetMergerBase
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState));

        /// <summary>
        /// Only forwards both sets to the base class, which exposes them as MergeFrom and MergeTo.
        /// </summary>
        public DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState(IDataSet mergeFromDataSet, IDataSet mergeToDataSet) : base(mergeFromDataSet, mergeToDataSet)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState] called");
        }

        protected override void InternalMerge()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");

            // Load mode is entered first, so the merge runs with notifications, indexes and
            // constraints suspended.
            MergeTo.BeginLoadData();

            // The same switcher instance must be kept, because it is the one used to turn the
            // expressions back on.
            ColumnExpressionSwitcher switcher = new ColumnExpressionSwitcher(MergeTo);
            switcher.DisableExpressions();

            try
            {
                MergeTo.Merge(MergeFrom);
            }
            finally
            {
                // Expressions are switched back on before EndLoadData, so the reload sees them,
                // also when the merge throws.
                switcher.EnableExpressions();
                MergeTo.EndLoadData();
            }
        }
    }
}
