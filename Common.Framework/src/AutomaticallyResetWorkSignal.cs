using System.Threading;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// This work signal instantiates a AutoResetEvent.  This class can be very useful for multi-threaded applications
    /// with a "job" queue.  When a batch of work is inserted into the queue each thread waiting will be signaled until the
    /// thread finally reaches the end of queue and begins waiting for new work again.
    /// </summary>
    public class AutomaticallyResetWorkSignal : WorkSignalBase
    {
        /// <summary>
        /// Creates an AutoResetEvent configured to not be intially signaled.
        /// </summary>
        protected override EventWaitHandle CreateWaitHandle()
        {
            if (log.IsTraceEnabled) log.Trace("[CreateWaitHandle] called");

            // Auto-reset: each Signal releases a single waiter and then resets itself, so one
            // signal does not wake all waiting threads.
            return new AutoResetEvent(false);
        }

        #region Fields
        static ILog log = new LoggerManager().GetLogger(typeof(AutomaticallyResetWorkSignal));
        #endregion
    }
}
