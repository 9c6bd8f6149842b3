/*
 * A named holiday on a non-default date, with its day number within the year.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IHoliday
	{
		NonEmptyString Name { get; }
		NonDefaultDate Date { get; }
		PositiveInteger DayOfYear { get; }
	}
}
