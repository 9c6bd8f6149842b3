using System;
using System.Collections.Generic; 
using Common.Logging;
namespace Common.Framework  
{ 
	/// <summary> 
	/// This class generates execution dates based on weekly scheduling. 
	/// </summary> 
	public class WeekScheduleGenerator : IScheduleGenerator 
	{ 
 
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(WeekScheduleGenerator));
		private IEnumerable<DayOfWeekScheduleGenerator> itsSchedule; 
 
		/// <summary> 
		/// Create a new instance of <see cref="WeekScheduleGenerator"/> to create workday and weekend execution dates.
		/// </summary> 
		/// <remarks>For weekly schedules: <see cref="DayOfWeekScheduleGenerator"/>.</remarks>
		public WeekScheduleGenerator(List<DayOfWeekScheduleGenerator> schedule) 
		{ 
			if (theLog.IsTraceEnabled) theLog.Trace("[WeekScheduleGenerator] called");
			// An empty list is refused as well, since NextRunTime would otherwise recurse day
			// after day without ever finding a match.
			if (ReferenceEquals(schedule, null) || schedule.Count == 0) throw new ArgumentNullException("schedule"); 
			// The caller's list is sorted in place and kept, so later changes to it affect this
			// generator.
			schedule.Sort(); 
			itsSchedule = schedule; 
		} 
 
		/// <summary> 
		/// For information, <see cref="IScheduleGenerator.NextRunTime(DateTime)"/>.
		/// </summary> 
		public DateTime NextRunTime(DateTime fromTime) 
		{ 
			if (theLog.IsTraceEnabled) theLog.Trace("[NextRunTime] called");
			foreach (var day in itsSchedule) 
			{ 
				// Only the first entry for the weekday is tried. When it cannot produce a time,
				// the search moves on to the next day.
				if (fromTime.DayOfWeek == day.DayOfWeek) 
				{ 
					try 
					{ 
						return day.NextRunTime(fromTime); 
					} 
					catch (NoValidDateCanBeGeneratedException) 
					{ 
						// The search moves on to the next day at 00:00, and each recursive call
						// advances one day. For example, Monday at 22:00 with no slot left becomes
						// Tuesday at 00:00.
						fromTime = CreateMidnightOfFollowingDay(fromTime); 
						return NextRunTime(fromTime); 
					} 
				} 
			} 
			fromTime = CreateMidnightOfFollowingDay(fromTime); 
			return NextRunTime(fromTime);  
		} 
 
		private DateTime CreateMidnightOfFollowingDay(DateTime time)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CreateMidnightOfFollowingDay] called");
			// The time is cut to the date. DateTime.Kind is not copied, so the result is
			// Unspecified.
			var dateTime = new DateTime(time.Year, time.Month, time.Day);
			return dateTime.AddDays(1);
		}
	}
}
