/*
 * A fixed-interval schedule. NextRunTime adds the interval to whatever time it is given.
 * CalculateWaitTime returns zero once, when the generator was built to run immediately, and
 * returns the interval after that. itsNextRunTimeCalled is changed only inside CalculateWaitTime's
 * immediate branch, so it works as a first-call flag.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    public class IntervalScheduleGenerator : IScheduleGenerator
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(IntervalScheduleGenerator));
        private bool itsRunImmediatelyOnStart;
        private TimeSpan itsInterval;

        private int itsNextRunTimeCalled;

        public IntervalScheduleGenerator(bool runImmediatelyOnStart, TimeSpan interval)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IntervalScheduleGenerator] called");
            
            itsRunImmediatelyOnStart = runImmediatelyOnStart;
            itsInterval = interval;
        }

        public DateTime NextRunTime(DateTime fromTime)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NextRunTime] called");
            // For example, 10:00 with a 15-minute interval gives 10:15. The run-immediately
            // setting has no effect here.
            return fromTime.Add(itsInterval);
        }

        protected virtual TimeSpan CalculateWaitTime()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CalculateWaitTime] called");
            
            // Only the first call can return zero. The counter rises once and blocks the branch
            // from then on.
            if (itsRunImmediatelyOnStart && itsNextRunTimeCalled == 0)
            {
                itsNextRunTimeCalled++;
                return new TimeSpan(0);
            }

            return itsInterval;
        }
    }
}
