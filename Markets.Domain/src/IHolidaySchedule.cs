/*
 * A named holiday calendar for one positive year, whose holiday list grows through AddHoliday.
 */
using Common.Domain;
using System.Collections.Generic;

namespace Markets.Domain
{
	public interface IHolidaySchedule
	{
		void AddHoliday(IHoliday holiday);
		IList<IHoliday> Holidays { get; }
		NonEmptyString Name { get; }
		PositiveInteger Year { get; }
	}
}
