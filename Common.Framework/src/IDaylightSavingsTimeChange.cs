/*
 * Describes a clock change by minutes, month, weekday occurrence and time of day.
 */
using System;

namespace Common.Framework
{
	public interface IDaylightSavingsTimeChange
	{
		int ChangeAmountInMinutes { get; }
		DayOccurrenceInMonth DayOccurrence { get; }
		DayOfWeek DayOfWeek { get; }
		int Month { get; }
		TimeOfDay TimeOfDay { get; }
	}
}
