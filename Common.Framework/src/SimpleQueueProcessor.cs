/*
 * Processes each queued item by calling the work delegate given to the constructor, and logs any
 * exception it throws.
 */
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
    public class SimpleQueueProcessor<TypeToProcess> : QueueProcessorBase<TypeToProcess> where TypeToProcess : class
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(SimpleQueueProcessor<TypeToProcess>));

        public SimpleQueueProcessor(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate)
            : base(threadName, threadFactory, workDelegate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SimpleQueueProcessor(string threadName, IThreadFactory threadFactory, GenericEventHandler<TTypeToPassToProcessing> workDelegate) called");
        }

        protected override void DoWorkInternal(TypeToProcess objectToProcess)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DoWorkInternal] called");
            try
            {
                WorkDelegate(objectToProcess);
            }
            catch (ThreadAbortException ex)
            {
                // Not reset, so the runtime re-raises the abort at the end of this catch and it
                // still reaches the base class's loop.
                if (theLog.IsDebugEnabled) theLog.DebugFormat("[DoWorkInternal] not resetting thread-abort from: {0}", ex);
            }
            catch (System.Exception ex)
            {
                // Ordinary exceptions stop here, so the base ProcessQueue never sees them and the
                // worker moves on to the next item.
                theLog.Error("[DoWorkInternal] ", ex);
            }
        }
    }
}
