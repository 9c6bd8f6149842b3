/*
 * Supplies an initially unsignalled ManualResetEvent as the WorkSignalBase wait handle, so once
 * set it stays signalled and releases every waiter until it is reset.
 */
namespace Common.Framework
{
    using System.Threading;

    public class ManuallyResetWorkSignal : WorkSignalBase
    {
        #region Creation Interface

        protected override EventWaitHandle CreateWaitHandle()
        {
            if (log.IsTraceEnabled)
                log.Trace("[CreateWaitHandle] called");
            return new ManualResetEvent(false);
        }
        private static Common.Logging.ILog log = new Common.Logging.LoggerManager().GetLogger(typeof(ManuallyResetWorkSignal));
        #endregion
    }
}
