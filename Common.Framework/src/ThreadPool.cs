/*
 * Queues work on the system thread pool and adapts Action delegates with zero, one or two
 * arguments to WaitCallback by capturing those arguments in a closure. Failures to queue are
 * logged rather than thrown. Delayed work is handled by a pooled callback that sleeps in 100 ms
 * steps until the requested wait is used up, then calls the original callback on that same thread.
 */
namespace Common.Framework
{
    using System;
    using System.Threading;

    [Serializable]
    public class ThreadPool : IThreadPool
    {
        #region IThreadPool Members

        /// <summary>
        /// Exceptions from QueueUserWorkItem are logged and swallowed, so the caller cannot tell
        /// the work was not queued; exceptions raised inside the callback are not caught here.
        /// </summary>
        public virtual void Queue(WaitCallback callBack, object state)
        {
            try
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[Queue] called");
                System.Threading.ThreadPool.QueueUserWorkItem(callBack, state);
            }
            catch (Exception exc)
            {
                theLog.Error("[Queue]", exc);
            }
        }

        public virtual void Queue(WaitCallback callBack)
        {
            try
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[Queue] called");
                System.Threading.ThreadPool.QueueUserWorkItem(callBack);
            }
            catch (Exception exc)
            {
                theLog.Error("[Queue]", exc);
            }
        }

        public virtual void Queue(Action callBack)
        {
            WaitCallback waitCallBack = delegate (object state)
            { callBack(); };
            Queue(waitCallBack);
        }

        /// <summary>
        /// The closure captures state directly, so the pool's own object argument is ignored.
        /// </summary>
        public virtual void Queue<T>(Action<T> callBack, T state)
        {
            WaitCallback waitCallBack = delegate (object obj)
            {
                callBack(state);
            };
            Queue(waitCallBack);
        }

        public virtual void Queue<T, U>(Action<T, U> callBack, T argument1, U argument2)
        {
            WaitCallback waitCallBack = delegate (object obj)
            {
                callBack(argument1, argument2);
            };
            Queue(waitCallBack);
        }

        public virtual void QueueScheduledWorkItem(WaitCallback callBack, object state, int wait)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[QueueScheduledWorkItem] called");
            ScheduledWorkItem workItem = new ScheduledWorkItem(callBack, state, wait);
            // This call bypasses the try/catch used by Queue, so a queueing failure propagates to
            // the caller.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(QueueScheduledWorkItemCallback), workItem);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each pass sleeps 100 ms, subtracts that from Wait and recurses. A wait of 250 goes 250,
        /// 150, 50, -50, so three sleeps give about 300 ms: the delay is rounded up to a multiple
        /// of 100, and a wait of zero or less runs at once. The pool thread is held for the whole
        /// delay.
        /// </summary>
        protected virtual void QueueScheduledWorkItemCallback(object state)
        {
            ScheduledWorkItem workItem = (ScheduledWorkItem)state;
            if (workItem.Wait > 0)
            {
                int wait = 100;
                Thread.Sleep(wait);
                workItem.Wait -= wait;
                QueueScheduledWorkItemCallback(workItem);
            }
            else
                workItem.WaitCallback(workItem.State);
        }

        #endregion

        #region Member Variables

        /// <summary>
        /// Carries the callback, its state and the remaining wait, which the callback above counts
        /// down in place.
        /// </summary>
        protected class ScheduledWorkItem
        {
            #region Constructor

            public ScheduledWorkItem(WaitCallback waitCallback, object state, int wait)
            {
                itsWaitCallback = waitCallback;
                itsState = state;
                itsWait = wait;
            }
            #endregion

            #region Properties

            public virtual object State
            {
                get { return itsState; }
            }

            public virtual int Wait
            {
                get { return itsWait; }
                set { itsWait = value; }
            }

            public virtual WaitCallback WaitCallback
            {
                get { return itsWaitCallback; }
            }
            #endregion

            #region Member Variables

            private WaitCallback itsWaitCallback;
            private object itsState;
            private int itsWait;
            #endregion
        }
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(ThreadPool));
        #endregion
    }
}
