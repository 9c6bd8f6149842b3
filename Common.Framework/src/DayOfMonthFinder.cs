using System;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// A class that finds the DateTime of the day in the month you asked for.
    /// For example pass the method a year, month, day of week, day occurrence
    /// in month, then back comes the day within that month.
    /// </summary>
    [Serializable]
    public class DayOfMonthFinder
    {
        /// <summary>
        /// Find the day in a given month and year that matches the day of week and occurrence in
        /// month given.  If the requested occurrence falls in the next month, the last occurrence
        /// of that day of week within the month is returned instead.
        /// 
        /// ie. The First Friday in March, 2010 is March 5th 2010,  
        /// 
        ///     The Last Friday in March, 2010 is March 26th, 2010.
        /// 
        ///     Fifth Friday in March is March 26th.
        /// </summary>
        /// <param name="year">Year to Target.  Must be valid Year.  </param>
        /// <param name="month">Month to Target.  Must be valid Month.</param>
        /// <param name="dayOfWeek">Day of Week to Target.</param>
        /// <param name="dayOccurrenceInMonth">The Instance of the Desired Day of Week.</param>
        /// <returns></returns>
        public virtual DateTime Find(int year, int month, DayOfWeek dayOfWeek, DayOccurrenceInMonth dayOccurrenceInMonth) 
        {
            theLog.DebugFormat("[Find] passed year: {0}; month: {1}; dayOfWeek: {2}; dayOccurenceInMonth: {3}", year, month, dayOfWeek, dayOccurrenceInMonth);

            // Finds the first date in the month on the requested weekday, then moves forward a
            // week at a time.
            DateTime eachDayInMonth = GetFirstMatchingDayInTargetedMonth(year, month, dayOfWeek);

            int weekOfMonthCount = 1;
            DateTime previousWeekTime = eachDayInMonth;

            while (CurrentWeekIsNotTargetedWeek(dayOccurrenceInMonth, weekOfMonthCount))
            {
                eachDayInMonth = eachDayInMonth.AddDays(7);
                weekOfMonthCount++;

                // When the next week runs past the month, the last date still inside it is
                // returned. For example the fifth Friday of March 2010 gives March 26.
                if (NextOccurrenceOfDayFallsInNextMonth(month, eachDayInMonth))
                {
                    LogReturnValue(previousWeekTime);
                    return previousWeekTime;
                }

                previousWeekTime = eachDayInMonth;
            }

            LogReturnValue(previousWeekTime);
            return previousWeekTime;
        }

        private bool CurrentWeekIsNotTargetedWeek(DayOccurrenceInMonth dayOccurrenceInMonth, int weekOfMonthCount)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CurrentWeekIsNotTargetedWeek] called");

            // Assumes the enumeration values count weeks from 1; a value with no matching week
            // never ends the loop early, so the last occurrence is returned.
            return !weekOfMonthCount.Equals((int)dayOccurrenceInMonth);
        }

        private DateTime GetFirstMatchingDayInTargetedMonth(int year, int month, DayOfWeek dayOfWeek)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetFirstMatchingDayInTargetedMonth] called");

            // An invalid year or month throws here.
            DateTime eachDayInMonth = new DateTime(year, month, 1);

            while (!eachDayInMonth.DayOfWeek.Equals(dayOfWeek))
            {
                eachDayInMonth = eachDayInMonth.AddDays(1);
            }

            return eachDayInMonth;
        }

        private void LogReturnValue(DateTime returnValue)
        {
            theLog.DebugFormat("[Find] going to return {0}", returnValue);
        }

        private bool NextOccurrenceOfDayFallsInNextMonth(int month, DateTime eachDayInMonth)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NextOccurrenceOfDayFallsInNextMonth] called");

            return (!eachDayInMonth.Month.Equals(month));
        }

        private static ILog theLog = new LoggerManager().GetLogger(typeof(DayOfMonthFinder));
    }
}
