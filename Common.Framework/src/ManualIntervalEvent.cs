using System;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// A interval event that is raised only when Increment is called (unless set in ctor),
    /// Allows clients to increment by a value, if it exceeds interval event is "Set" 
    /// and the elapsed counter is reset.
    /// </summary>
    [Serializable]
    public class ManualIntervalEvent : IIntervalEvent
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="interval">Elapsed time in milliseconds before event should be set</param>
        public ManualIntervalEvent(int interval)
            : this(interval, false)
        {
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="interval">Elapsed time before event should be set</param>
        public ManualIntervalEvent(TimeSpan interval)
            : this(interval, false)
        {
        }

        /// <summary>
        /// Alternate Default constructor
        /// </summary>
        public ManualIntervalEvent(TimeSpan interval, bool isSet)
            : this((int)interval.TotalMilliseconds, isSet)
        {
        }

        /// <summary>
        /// Alternate Default constructor
        /// </summary>
        public ManualIntervalEvent(int interval, bool isSet)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ManualIntervalEvent] called");

            // The interval is in milliseconds; the TimeSpan constructors truncate fractions of a
            // millisecond.
            itsInterval = interval;
            itsIsSet = isSet;

            // Starts the clock at construction, so the first parameterless Increment measures time
            // since the event was created.
            SetLastIncrementTime(Now);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Returns the value of the event
        /// </summary>
        public virtual bool IsSet { get { return itsIsSet; } }
        #endregion

        #region Methods
        /// <summary>
        /// Increments the event by time since last Increment
        /// </summary>
        public virtual void Increment()
        {
            // Measures wall-clock time since the last Increment of any kind, because every
            // overload resets the last-increment time.
            var timespan = Now - itsLastIncrementTime;

            Increment((int)timespan.TotalMilliseconds);
        }

        /// <summary>
        /// Increments the event and sets the event should enough time has elapsed.
        /// </summary>
        /// <param name="elapsed">Additional elapsed time</param>
        public virtual void Increment(TimeSpan elapsed)
        {
            Increment((int)elapsed.TotalMilliseconds);
        }

        /// <summary>
        /// Increments the event and sets the event should enough time has elapsed.
        /// </summary>
        /// <param name="elapsed">Additional elapsed time</param>
        public virtual void Increment(int elapsed)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Increment] called");

            SetLastIncrementTime(Now);
            // Elapsed accumulates across calls; example: interval 1000, increments of 400, 400 and
            // 300 leave the event unset, unset, then set.
            itsElapsed += elapsed;

            if (itsElapsed >= itsInterval)
            {//time to set -> reset to zero
                itsIsSet = true;
                // Any surplus beyond the interval is dropped, not carried into the next period.
                itsElapsed = 0;
            }
            else
            {//not time to set -> set flag to unset
                // The event stays set only until the next increment that does not reach the
                // interval; IsSet reflects the latest call alone.
                itsIsSet = false;
            }
        }

        /// <summary>
        /// Virtual so a subclass can supply a fixed clock.
        /// </summary>
        protected virtual DateTime Now { get { return DateTime.Now; } }

        protected virtual void SetLastIncrementTime(DateTime dateTime)
        {
            itsLastIncrementTime = dateTime;
        }

        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(ManualIntervalEvent));

        private bool itsIsSet;
        private int itsInterval;
        private long itsElapsed;
        private DateTime itsLastIncrementTime;
        #endregion
    }
}
