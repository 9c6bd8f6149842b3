/*
 * Produces an endless sequence of start and end DateTime pairs by walking a list of daily time
 * ranges across the allowed weekdays, beginning at a given moment. The outer class keeps the
 * allowed days and a mark. The nested grabber keeps its position in the range list and, each time
 * the list wraps, asks FindNextDay for the next allowed calendar day. Next keeps pulling slots
 * until one ends after the mark, and every call advances this shared state, so calls must be made
 * in order.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// <see cref="IScheduledTimeSeries"/> implementation that schedules times of day (ie 5-6AM, 2-3PM) on specific days of the week (ie Monday and Tues)
	/// </summary>
	[Serializable]
	public class TimesOfDayOnSpecificDaysScheduledTimeSeries : IScheduledTimeSeries
	{
		private DaysInWeek itsDays;
		private DateTime itsCurrentNextDate;
		private TimeOfDayRangeSeriesElementGrabber itsNextTimeOfDayRangeGrabber;

		public TimesOfDayOnSpecificDaysScheduledTimeSeries(DateTime timeToStartScheduleFrom, DaysInWeek daysInWeek,
		                                                   TimeOfDayRangeSeries timeOfDayRangeSeries)
		{
			ValidateArguments(timeToStartScheduleFrom, daysInWeek, timeOfDayRangeSeries);
			Initialize(timeToStartScheduleFrom, daysInWeek, timeOfDayRangeSeries);
		}

		/// <summary>
		/// Gets the next scheduled return times.
		/// </summary>
		public virtual IPair<DateTime> Next()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Next] called");

			// Example with ranges 05:00-06:00 and 14:00-15:00 on Monday and Tuesday, starting
			// Monday 10:00. The first pull gives Monday 05:00-06:00, which ends before 10:00 and
			// is skipped. The second gives Monday 14:00-15:00, which is returned. The following
			// call wraps the index, moves to Tuesday and returns Tuesday 05:00-06:00.
			IPair<DateTime> returnTimes;

			//Next returned time may not be -- there are times that it may need to move to next set of scheduledtimes-- the idea here is to 
			//just plow through until we get
			//a time that we need. This may happen in situations where the daytime section is "1 minute from midnight" to "midnight tomorrow" for Monday
			while (IfCurrentNextDateIsLaterInTimeThanNewReturnTime(returnTimes = itsNextTimeOfDayRangeGrabber.Next(itsCurrentNextDate, FindNextDay)))
				theLog.DebugFormat("Moving to next set of times because the current time is later in time than the times returned by series");

			// The mark starts as the schedule start and from here on holds the start, not the end,
			// of the slot last returned. A later slot is therefore accepted as long as it ends
			// after this start.
			itsCurrentNextDate = returnTimes.First;
			return returnTimes;
		}

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns>a <see cref="String"/> representing the object.</returns>
		public override string ToString()
		{
			return String.Format("TimeToStartScheduleFrom: {0}", itsCurrentNextDate);
		}

		#region	Methods

		/// <summary>
		/// Initializes the private properties
		/// </summary>
		protected virtual void Initialize(DateTime timeToStartScheduleFrom, DaysInWeek daysInWeek, TimeOfDayRangeSeries timeOfDayRangeSeries)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");
			itsDays = daysInWeek;
			itsCurrentNextDate = timeToStartScheduleFrom;
			itsNextTimeOfDayRangeGrabber = new TimeOfDayRangeSeriesElementGrabber(timeOfDayRangeSeries);
		}

		/// <summary>
		/// Validates the constructor arguments.
		/// </summary>
		protected virtual void ValidateArguments(DateTime firstDayToStartScheduleFrom, DaysInWeek daysInWeek,
		                                         TimeOfDayRangeSeries timeOfDayRangeSeries)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ValidateArguments] called");

			// At least one day is required because FindNextDay recurses until it meets an allowed
			// weekday; with no days it would never stop.
			if (!(daysInWeek.Days.Length > 0))
				throw new ArgumentException("daysInWeek must have at least one day");
			if (Object.ReferenceEquals(timeOfDayRangeSeries, null))
				throw new ArgumentNullException("timeOfDayRangeSeries");
		}
		#endregion

		#region	Utility

		/// <summary>
		/// Finds the next day in the DaysInWeek collection from the day passed to this routine.
		/// </summary>
		/// <param name="day">The DateTime to find the next day from</param>
		private DateTime FindNextDay(DateTime day)
		{
			if(theLog.IsTraceEnabled) theLog.Trace("[FindNextDay] called");

			// Returns the given date itself when its weekday is allowed, otherwise tries the
			// following day. With at least one allowed day this recurses at most six times, and
			// the time of day is carried along unchanged.
			foreach (Day d in itsDays.Days)
			{
				if(day.DayOfWeek.Equals(d.DayOfWeek))
					return day;
			}
			return FindNextDay(day.AddDays(1));
		}

		private bool IfCurrentNextDateIsLaterInTimeThanNewReturnTime(IPair<DateTime> returnTimes)
		{
			if(theLog.IsTraceEnabled) theLog.Trace("[IfCurrentNextDateIsLaterInTimeThanNewReturnTime] called");

			// A slot is rejected when it ends at or before the mark: with the mark at 06:00, a
			// slot ending at 06:00 is skipped.
			return itsCurrentNextDate >= returnTimes.Second;
		}
		#endregion	Utility
		
		private static readonly ILog theLog =
			new LoggerManager().GetLogger(typeof (TimesOfDayOnSpecificDaysScheduledTimeSeries));


		/// <summary>
		/// Class that grabs scheduled times in the following format: "1/15/2008 5:00:00 PM"
		/// </summary>
		[Serializable]
		private class TimeOfDayRangeSeriesElementGrabber
		{
			public TimeOfDayRangeSeriesElementGrabber(TimeOfDayRangeSeries series)
			{
				itsSeries = series;
			}

			public virtual IPair<DateTime> Next(DateTime date, Function<DateTime, DateTime> findNextDayMethod)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Next] called");

				var returnDate = itsIndex < 0 ? findNextDayMethod(date) : date;
				// The index advances before the range is read, which is why it starts at -1. The
				// first call uses range 0 on the first allowed weekday on or after the starting
				// date. Only the year, month and day of the date are
				// used below; the times come from the range.
				returnDate = ProcessIfDateNeedsToMoveToNextDayInSeries(findNextDayMethod, returnDate);

				var currentTimeRange = itsSeries.TimeOfDayRanges[itsIndex];
				var startTime = new DateTime(returnDate.Year, returnDate.Month, returnDate.Day,
				                             currentTimeRange.StartTime.Hour, currentTimeRange.StartTime.Minute,
				                             currentTimeRange.StartTime.Second);
				var endTime = new DateTime(returnDate.Year, returnDate.Month, returnDate.Day,
				                           currentTimeRange.EndTime.Hour, currentTimeRange.EndTime.Minute,
				                           currentTimeRange.EndTime.Second);
				endTime = CalculateCorrectDateOfEndTimeByConsideringIfItFallsOnFollowingDay(currentTimeRange, endTime);

				return new Pair<DateTime>(startTime, endTime);
			}

			private DateTime CalculateCorrectDateOfEndTimeByConsideringIfItFallsOnFollowingDay(TimeOfDayRange range, DateTime endTime)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[CalculateCorrectDateOfEndTimeByConsideringIfItFallsOnFollowingDay] called");

				// A range whose start is later than its end crosses midnight, so 23:00-01:00 on 15
				// January ends at 01:00 on 16 January.
				if (range.StartTime > range.EndTime) endTime = endTime.AddDays(1);
				return endTime;
			}

			private DateTime ProcessIfDateNeedsToMoveToNextDayInSeries(Function<DateTime, DateTime> findNextDayMethod,
			                                                           DateTime returnDate)
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[ProcessIfDateNeedsToMoveToNextDayInSeries] called");

				// After the last range the index goes back to 0 and the date moves to the next
				// allowed day after the current one.
				if (++itsIndex >= itsSeries.TimeOfDayRanges.Length)
				{
					itsIndex = 0;
					return findNextDayMethod(returnDate.AddDays(1));
				}

				return returnDate;
			}

			private static readonly ILog theLog =
				new LoggerManager().GetLogger(
					typeof (TimesOfDayOnSpecificDaysScheduledTimeSeries.TimeOfDayRangeSeriesElementGrabber));

			private readonly TimeOfDayRangeSeries itsSeries;
			private int itsIndex = -1;
		} //end class TimeOfDayRangeSeriesElementGrabber
	} //end class TimesOfDayOnSpecificDaysScheduledTimeSeries
} //end namespace Common.Framework
