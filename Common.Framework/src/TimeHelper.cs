/*
 * Clock and time-zone helpers behind ITimeHelper, with virtual members so a subclass can supply a
 * fixed clock or different calculations. The conversions use TimeZoneInfo and write the source and
 * target zone names to the log only when debug logging is enabled.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class TimeHelper : ITimeHelper
	{
		public TimeHelper()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TimeHelper] called");
		}

		public static TimeSpan FiveSecondTimeSpan
		{
			// A new five-second TimeSpan is built on each call.
			get { return new TimeSpan(0, 0, 5); }
		}

		public virtual DateTime Now
		{
			get { return DateTime.Now; }
		}

		public virtual long CalculateMillisecondsPassed(DateTime originalTime, DateTime moreRecentTime)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CalculateMillisecondsPassed] called");
			// Both times are normalised to UTC before their ticks are subtracted, and integer
			// division truncates. A 1.5 ms gap of 15000 ticks gives 1, and a moreRecentTime that
			// is earlier gives a negative result.
			return (moreRecentTime.ToUniversalTime().Ticks -
				originalTime.ToUniversalTime().Ticks) / TimeSpan.TicksPerMillisecond;
		}

		public virtual DateTime ConvertToLocal(DateTime sourceTime, string sourceID)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConvertToLocal] called");
			// FindSystemTimeZoneById throws TimeZoneNotFoundException when the id is unknown on
			// this machine.
			TimeZoneInfo sourceTimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(sourceID);
			DateTime result = TimeZoneInfo.ConvertTime(sourceTime, sourceTimeZoneInfo, TimeZoneInfo.Local);
			if (theLog.IsDebugEnabled) LogTimeConversion(sourceTime,
				sourceTimeZoneInfo, result, TimeZoneInfo.Local);
			return result;
		}

		public virtual DateTime ConvertUtcToLocal(DateTime sourceTime)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConvertUtcToLocal] called");
			// ConvertTimeFromUtc throws ArgumentException when sourceTime has Kind Local.
			DateTime result = TimeZoneInfo.ConvertTimeFromUtc(sourceTime, TimeZoneInfo.Local);
			if (theLog.IsDebugEnabled) LogTimeConversion(sourceTime,
				TimeZoneInfo.Utc, result, TimeZoneInfo.Local);
			return result;
		}

		/// <summary>
		/// Determines the number of days in the month of the given date.
		/// </summary>
		/// <param name="date">Date in the month to consider.</param>
		/// <returns>Number of days in the month.</returns>
		public virtual int DetermineNumberOfDaysInMonth(DateTime date)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DetermineNumberOfDaysInMonth] called");
			DateTime firstDayOfMonth = new DateTime(date.Year, date.Month, 1);
			// Moving to the first of the next month and back one day lands on the month's last
			// day. For February in a leap year this is the 29th, so the method returns 29.
			DateTime lastDayOfMonth = firstDayOfMonth.AddMonths(1);
			lastDayOfMonth = lastDayOfMonth.AddDays(-1);
			return lastDayOfMonth.Day;
		}

		public virtual bool IsInsideTimeBoundary(DateTime time, DateTime begin, DateTime end)
		{
			// Only the time-of-day parts are compared, and both bounds are exclusive. With begin
			// 09:00 and end 17:00, a time of exactly 09:00 returns false.
			return begin.TimeOfDay < time.TimeOfDay && end.TimeOfDay > time.TimeOfDay;
		}

		protected virtual void LogTimeConversion(DateTime sourceTime, TimeZoneInfo source,
			DateTime targetTime, TimeZoneInfo target)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[LogTimeConversion] called");
			// The daylight or standard zone name is chosen by testing the source time against the
			// source zone.
			string sourceTimeZone = source.IsDaylightSavingTime(sourceTime) ?
				source.DaylightName : source.StandardName;
			string message = "[LogTimeConversion] {0}: {1}; {2}: {3}";
			// The target zone's daylight check uses the converted time.
			string targetTimeZone = target.IsDaylightSavingTime(targetTime) ?
				target.DaylightName : target.StandardName;
			string formattedMessage = string.Format(message, sourceTimeZone, sourceTime, targetTimeZone, targetTime);
			theLog.Debug(formattedMessage);
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeHelper));
	}
}
