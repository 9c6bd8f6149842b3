/*
 * A counter that returns 0, 1, 2 and so on within one local calendar day, and starts again at 0
 * when Next is first read on a new date; Next runs under a lock object.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class DailyCounter
    {
        #region Fields
        private SynchronizationLockObject itsValueLock = new SynchronizationLockObject("itsValue");
        private DateTime itsDate = DateTime.Today;
        /// <summary>
        /// -1 means nothing has been handed out yet, so the first Next returns 0.
        /// </summary>
        private int itsValue = -1;

        private static ILog theLog = new LoggerManager().GetLogger(typeof(DailyCounter));
        #endregion

        #region Constructors
        public DailyCounter()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DailyCounter] called");
        } 
        #endregion

        #region Properties
        #region Public
        public virtual int Next
        {
            get
            {
                using (new SynchronizationLock(itsValueLock))
                {
                    // Example: if the last call yesterday returned 5, the first Next today resets
                    // the value to -1 and returns 0.
                    if(!Equals(Date, DateTime.Today))
                    {
                        itsValue = -1;
                        Date = DateTime.Today;
                    }
                    return itsValue = itsValue+1;
                }
            }
        }

        public virtual int Value
        {
            // Read without the lock. It returns the last number handed out, or -1 before the first
            // Next, and it keeps the old day's number until Next is called again.
            get { return itsValue; }
        } 
        #endregion

        #region Protected
        protected virtual DateTime Date
        {
            get { return itsDate; }
            set { itsDate = value; }
        } 
        #endregion
        #endregion
    }
}
