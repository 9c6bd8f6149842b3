using System;

using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Generates scaffolding for a recurring event scheduled for a particular day of the week.
    /// </summary>
    public class DayOfWeekScheduleGenerator
        : DayScheduleGenerator, IComparable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOfWeekScheduleGenerator"/> class
        /// that schedules all dates for the specified day that a scheduled event will be triggered
        /// at 12:00 AM.
        /// </summary>
        /// <param name="dayOfWeek">The day of the week.</param>
        public DayOfWeekScheduleGenerator(DayOfWeek dayOfWeek)
            : this(dayOfWeek, new FixedTimeScheduleGenerator(0, 0, 0))
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DayOfWeekScheduleGenerator] called");
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DayOfWeekScheduleGenerator"/> class that
        /// schedules all dates for the specified day that a scheduled event will be triggered at
        /// the daily time provided by the time generator.
        /// </summary>
        /// <param name="dayOfWeek">The day of the week.</param>
        /// <param name="scheduleGenerator">The generator used to determine what
        /// time in a day that a scheduled event should be triggered.</param>
        public DayOfWeekScheduleGenerator(DayOfWeek dayOfWeek, IScheduleGenerator scheduleGenerator)
            : base(scheduleGenerator)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DayOfWeekScheduleGenerator] called");
            // Stored once and exposed read-only, so the weekday cannot change after construction
            // and CompareTo results stay stable.
            itsDayOfWeek = dayOfWeek;
        }
        /// <summary>
        /// Gets the day of the week on which this schedule will be triggered.
        /// </summary>
        public DayOfWeek DayOfWeek
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[DayOfWeek] getter called");
                return itsDayOfWeek;
            }
        }
        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <param name="obj">An object to compare with this object.</param>
        /// <exception cref="System.ArgumentNullException">
        /// <para><paramref name="obj"/> is <see langword="null"/>.</para>
        /// </exception>
        /// <returns>
        /// A 32-bit <see cref="int"/> that indicates the relative order of the
        /// objects being compared. The return value has the following meanings:
        /// <para>Less than zero : This instance is less than <paramref name="obj"/>.</para>
        /// <para>Zero : This instance is equal to <paramref name="obj"/>.</para>
        /// <para>Greater than zero : This instance is greater than <paramref name="obj"/>.</para>
        /// </returns>
        public int CompareTo(object obj)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CompareTo] called");
            // A null or a non-generator argument both raise ArgumentNullException, so callers
            // cannot tell a wrong type apart from a missing value by the exception type.
            if ((object.ReferenceEquals(obj, null)) || !(obj is DayOfWeekScheduleGenerator))
                throw new ArgumentNullException("obj: " + obj);
            DayOfWeekScheduleGenerator that = (DayOfWeekScheduleGenerator)obj;
            // Ordering follows the DayOfWeek enum, so Sunday sorts first and Saturday last; the
            // time-of-day generator is not compared, so two generators for the same day compare
            // equal.
            return this.DayOfWeek.CompareTo(that.DayOfWeek);
        }
        /// <summary>
        /// Returns the next valid date and time to run the task based on a time more than 1 full
        /// day after the specified reference time.
        /// </summary>
        /// <param name="fromTime">A reference time from which to calculate the
        /// next valid date and time to run the task.</param>
        /// <remarks>
        /// The next run time calculated may be sooner than 24 hours after the reference time
        /// provided since the next run time is dependent on the day of the week rather than simple
        /// addition of 24 hours.
        /// </remarks>
        /// <exception cref="NoValidDateCanBeGeneratedException">
        /// <para>No valid date/time can be generated within the valid range of dates
        /// after the reference time provided.</para>
        /// </exception>
        public override DateTime NextRunTime(DateTime fromTime)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NextRunTime] called");
            // The base class picks the candidate date; this override only checks that the
            // candidate falls on the configured weekday.
            DateTime result = base.NextRunTime(fromTime);
            // A matching weekday is returned unchanged, so the time of day comes entirely from the
            // generator passed to the base class.
            if (result.DayOfWeek == this.DayOfWeek)
                return result;
            // If the result does not match the requested day of the week, we failed to generate any
            // date.
            throw new NoValidDateCanBeGeneratedException();
        }
        /// <summary>
        /// Static so all instances share one logger; every member here checks IsTraceEnabled before
        /// tracing so the message cost is paid only when tracing is on.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(DayOfWeekScheduleGenerator));
        private DayOfWeek itsDayOfWeek;
    }
}
