/*
 * Gives merge classes a shared entry point. Merge runs the subclass's InternalMerge and, if it
 * raises a ConstraintException, logs a detailed constraint report for the target DataSet before
 * rethrowing.
 */
using System;
using System.Data;
using Common.Logging;

namespace Common.Framework
{

    public abstract class DataSetMergerBase : IDataMerger
    {
        /// <summary>
        /// Both DataSets must be non-null, so MergeFrom and MergeTo never return null unless a
        /// subclass overrides them.
        /// </summary>
        protected DataSetMergerBase(IDataSet mergeFromDataSet, IDataSet mergeToDataSet)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerBase] called");

            if (ReferenceEquals(mergeFromDataSet, null))
                throw new ArgumentNullException("mergeFromDataSet");

            if (ReferenceEquals(mergeToDataSet, null))
                throw new ArgumentNullException("mergeToDataSet");

            itsMergeFrom = mergeFromDataSet;
            itsMergeToDataSet = mergeToDataSet;
        }
        
        public void Merge()
        {
            try
            {
                InternalMerge();
            }
            catch (ConstraintException)
            {
                // The report is built from the target's DataSet because that is where the rows and
                // tables marked with errors are expected.
                theLog.ErrorFormat("Database ConstraintException: {0}", ConstraintExceptionHelper.GetDetailedConstraintError(itsMergeToDataSet.DataSet));

                // A bare throw rethrows the original exception with its stack trace kept; only
                // ConstraintException is logged, and other exceptions pass through unlogged.
                throw;
            }
        }

        protected virtual IDataSet MergeFrom
        {
            get { return itsMergeFrom; }
        }

        protected virtual IDataSet MergeTo
        {
            get { return itsMergeToDataSet; }
        }

        protected abstract void InternalMerge();

        private IDataSet itsMergeFrom;
        private IDataSet itsMergeToDataSet;
        private static ILog theLog = new LoggerManager().GetLogger(typeof(DataSetMergerBase));
    }
}
