/*
 * Holds a named holiday list for one year. The constructor copies any initial holidays into its
 * own list. AddHoliday then requires each later holiday to fall in that year; name and year never
 * change after construction.
 */
using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class HolidaySchedule : IHolidaySchedule
	{
		#region Constructors

		public HolidaySchedule(NonEmptyString name, PositiveInteger year, IEnumerable<IHoliday> holidays = null) {
			if (theLog.IsTraceEnabled) theLog.Trace("[HolidaySchedule] called");
			if(ReferenceEquals(name, null)) throw new ArgumentNullException("name");
			if(ReferenceEquals(year, null)) throw new ArgumentNullException("year");
			itsName = name;
			itsYear = year;
			// Copying means later changes to the caller's collection do not reach this schedule;
			// the initial holidays are not year-checked, unlike those added through AddHoliday.
			itsHolidays = ReferenceEquals(holidays, null) ? new List<IHoliday>() : new List<IHoliday>(holidays);
		}

		#endregion

		#region Implementation of IHolidaySchedule

		/// <summary>
		/// Returns the live list, so additions made directly through it skip the year check in
		/// AddHoliday.
		/// </summary>
		public virtual IList<IHoliday> Holidays {
			get { return itsHolidays; }
		}

		public virtual NonEmptyString Name {
			get { return itsName; }
		}

		public virtual PositiveInteger Year {
			get { return itsYear; }
		}

		public virtual void AddHoliday(IHoliday holiday) {
			// Compares the holiday's year with the schedule year cast to int; for example, a 2023
			// holiday added to a 2024 schedule throws ArgumentException.
			if(!holiday.Date.Value.Year.Equals((int)itsYear))
				throw new ArgumentException("The year of the holiday must match the year of the holiday schedule.");
			itsHolidays.Add(holiday);
		}

		#endregion

		public override string ToString() {
			return string.Format("Name: {0}, Year: {1}", itsName, itsYear);
		}

		#region NonSharedState

		private IList<IHoliday> itsHolidays;
		private NonEmptyString itsName;
		private PositiveInteger itsYear;

		#endregion

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof(HolidaySchedule));

		#endregion
	}
}
