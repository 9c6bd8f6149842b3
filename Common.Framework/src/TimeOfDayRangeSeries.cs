/*
 * Holds a set of TimeOfDayRange values, validated to be non-empty and kept as a sorted copy of the
 * constructor's arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class TimeOfDayRangeSeries
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeOfDayRangeSeries));

        private TimeOfDayRange[] itsTimeOfDayRanges;

        public TimeOfDayRangeSeries(params TimeOfDayRange[] timeOfDayRanges)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[TimeOfDayRangeSeries] called");
            // Validation runs first, so a null or empty argument, including a call with no
            // arguments, is rejected before Initialize reads its Length.
            ValidateArguments(timeOfDayRanges);
            Initialize(timeOfDayRanges);
        }

        public virtual TimeOfDayRange[] TimeOfDayRanges
        {
            get { return itsTimeOfDayRanges; }
        }

        protected virtual void Initialize(TimeOfDayRange[] timeOfDayRanges)
        {
            var list = new ArrayList(timeOfDayRanges.Length);
            list.AddRange(timeOfDayRanges);
            // Sorting a new ArrayList leaves the caller's array in its original order.
            // ArrayList.Sort orders the ranges ascending by each range's IComparable
            // implementation.
            list.Sort();
            itsTimeOfDayRanges = (TimeOfDayRange[])list.ToArray(typeof(TimeOfDayRange));
        }

        protected virtual void ValidateArguments(ICollection<TimeOfDayRange> timeOfDayRanges)
        {
            if (ReferenceEquals(timeOfDayRanges, null)) throw new ArgumentNullException("timeOfDayRanges");
            if (timeOfDayRanges.Count <= 0) throw new ArgumentException("timeOfDayRanges array must have at least one element");
        }
    }
}
