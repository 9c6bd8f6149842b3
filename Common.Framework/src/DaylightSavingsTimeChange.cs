/*
 * Holds one daylight saving transition rule: the month, which occurrence of a weekday in that
 * month, the time of day, and the shift in minutes. Every value is stored as given, with no range
 * checks. The values are read back through virtual getters. ToString joins all five fields for
 * display and logging.
 */
using System;
using Common.Logging;
using LoggerManager = Common.Logging.LoggerManager;

namespace Common.Framework
{
    [Serializable]
    public class DaylightSavingsTimeChange : IDaylightSavingsTimeChange
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (DaylightSavingsTimeChange));
        private int itsChangeAmountInMinutes;
        private DayOccurrenceInMonth itsDayOccurrence;
        private DayOfWeek itsDayOfWeek;
        private int itsMonth;
        private TimeOfDay itsTimeOfDay;

        /// <summary>
        /// No argument is checked, so a month or minute amount out of range is kept as it is. The
        /// debug line logs the first four arguments.
        /// </summary>
        public DaylightSavingsTimeChange(int month, DayOfWeek dayOfWeek, DayOccurrenceInMonth dayOccurrence, TimeOfDay timeOfDay, int changeAmountInMinutes)
        {
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[DaylightSavingsTimeAdjustment] passed month: {0}; dayOfWeek: {1}; dayOccurrence: {2}; timeOfDay: {3}", month, dayOfWeek, dayOccurrence, timeOfDay);

            itsMonth = month;
            itsDayOfWeek = dayOfWeek;
            itsDayOccurrence = dayOccurrence;
            itsTimeOfDay = timeOfDay;
            itsChangeAmountInMinutes = changeAmountInMinutes;
        }

        public virtual int ChangeAmountInMinutes
        {
            get { return itsChangeAmountInMinutes; }
        }

        public virtual DayOccurrenceInMonth DayOccurrence
        {
            get { return itsDayOccurrence; }
        }

        public virtual DayOfWeek DayOfWeek
        {
            get { return itsDayOfWeek; }
        }

        public virtual int Month
        {
            get { return itsMonth; }
        }

        public virtual TimeOfDay TimeOfDay
        {
            get { return itsTimeOfDay; }
        }

        public override string ToString()
        {
            // The change amount is read through its virtual property, while the other fields are
            // read directly. An override of ChangeAmountInMinutes therefore shows up here.
            return string.Format("Month: {0}; DayOfWeek: {1}; DayOccurrence: {2}; TimeOfDay: {3}; ChangeAmountInMinutes: {4}", itsMonth, itsDayOfWeek, itsDayOccurrence, itsTimeOfDay, ChangeAmountInMinutes);
        }
    }
}
