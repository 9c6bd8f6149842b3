/*
 * Extends ThreadImp so that the thread it creates runs a wrapper instead of the caller's delegate.
 * Each wrapper calls the stored delegate, cancels a ThreadAbortException with ResetAbort, and logs
 * any other exception through the overridable LogError. Either way, the thread method returns
 * normally.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
    public class ThreadImpThatCatchesExceptions : ThreadImp
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ThreadImpThatCatchesExceptions));

        /// <summary>
        /// Read only when the thread runs, by ThreadStartWork. The parameterized constructor and
        /// the internal one leave it unset.
        /// </summary>
        private ThreadStart itsThreadStart;

        private ParameterizedThreadStart itsParameterizedThreadStart;

        public ThreadImpThatCatchesExceptions(string name, ThreadStart threadStart) : base(name, threadStart)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ThreadImpThatCatchesExceptions] called");
            itsThreadStart = threadStart;
        }

        public ThreadImpThatCatchesExceptions(string name, ParameterizedThreadStart threadStart) : base(name, threadStart)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ThreadImpThatCatchesExceptions] called");
            itsParameterizedThreadStart = threadStart;
        }

        /// <summary>
        /// Wraps an existing Thread and stores neither delegate.
        /// </summary>
        internal ThreadImpThatCatchesExceptions(Thread thread) : base(thread)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ThreadImpThatCatchesExceptions] called");
        }

        protected override Thread CreateThread(ParameterizedThreadStart threadStart)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateThread] called");
            // The threadStart argument is ignored. The lambda routes the thread through the
            // virtual ParameterizedThreadStartWork, which calls the stored delegate.
            return base.CreateThread((vObject) => ParameterizedThreadStartWork(vObject));
        }

        protected override Thread CreateThread(ThreadStart threadStart)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateThread] called");
            // Likewise passes ThreadStartWork in place of the given delegate.
            return base.CreateThread(ThreadStartWork);
        }

        /// <summary>
        /// Virtual so that a subclass can send caught exceptions somewhere other than this class's
        /// log.
        /// </summary>
        protected virtual void LogError(string message, Exception ex)
        {
            theLog.Error(message, ex);
        }

        protected virtual void ParameterizedThreadStartWork(object obj)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ParameterizedThreadStartWork] called");
            try
            {
                itsParameterizedThreadStart(obj);
            }
            catch (ThreadAbortException ex)
            {
                if (theLog.IsInfoEnabled) theLog.InfoFormat("[ParameterizedThreadStartWork] resetting thread-abort from: {0}", ex);
                // ResetAbort cancels the pending abort, so the wrapper returns and the thread ends
                // normally rather than through the abort.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                LogError("Error caught while doing work for thread with Name of " + Thread.Name, ex); // Just log it.  We need to always be sure we keep going, no matter what some random piece of code throws at us.
            }
        }

        protected virtual void ThreadStartWork()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ThreadStartWork] called");
            try
            {
                itsThreadStart();
            }
            catch (ThreadAbortException ex)
            {
                if (theLog.IsInfoEnabled) theLog.InfoFormat("[ThreadStartWork] resetting thread-abort from: {0}", ex);
                // As in ParameterizedThreadStartWork, the abort is cancelled here and the thread
                // ends once this method returns.
                Thread.ResetAbort();
            }
            catch (Exception ex)
            {
                LogError("Error caught while doing work for thread with Name of " + Thread.Name, ex); // Just log it.  We need to always be sure we keep going, no matter what some random piece of code throws at us.
            }
        }
    }
}
