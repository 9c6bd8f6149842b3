/*
 * Names a time-of-day range within a single day at a given venue.
 */
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	public interface ITimeBracket
	{
		IString ID { get; }
		TimeOfDayRangeOnSingleDay TimeRange { get; }
		IVenue Venue { get; }
	}
}
