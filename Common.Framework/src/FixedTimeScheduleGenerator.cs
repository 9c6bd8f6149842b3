/*
 * Computes the next run of a daily job at a fixed clock time. The time comes from an hour, minute
 * and second, or from a DateTime. NextRunTime builds that time on fromTime's date and moves it one
 * day later once fromTime is past it.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	public class FixedTimeScheduleGenerator : IScheduleGenerator
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(FixedTimeScheduleGenerator));

		private int itsHour;
		private int itsMinute;
		private int itsSecond;

		public FixedTimeScheduleGenerator(int hour, int minute, int second)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[FixedTimeScheduleGenerator](int hour, int minute, int second) called");

			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[FixedTimeScheduleGenerator] registering time: {0}:{1}:{2}", hour, minute, second);

			itsHour   = hour;
			itsMinute = minute;
			itsSecond = second;
		}
		public FixedTimeScheduleGenerator(DateTime time) : this(time.Hour, time.Minute, time.Second)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[FixedTimeScheduleGenerator](DateTime) called");
		}

		#region IScheduleGenerator Members
		public DateTime NextRunTime(DateTime fromTime)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[NextRunTime] called");

			// An out-of-range hour, minute or second throws here, not in the constructor.
			var scheduledTime = new DateTime(fromTime.Year, fromTime.Month, fromTime.Day, itsHour, itsMinute, itsSecond);


			// For 08:00:00, a fromTime of 07:30 or exactly 08:00 returns today 08:00. A fromTime
			// of 09:00 returns tomorrow 08:00.
			if (    fromTime.Date.Equals(scheduledTime.Date)
				 && fromTime <= scheduledTime)
				return scheduledTime;

			return scheduledTime.AddDays(1);
		}
		#endregion
	}
}
