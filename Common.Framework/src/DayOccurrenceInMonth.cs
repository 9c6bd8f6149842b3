/*
 * Weekday occurrence within a month, from First as 1 up to Last as 5.
 */
using System;

namespace Common.Framework
{
	[Serializable]
	public enum DayOccurrenceInMonth
	{
		First = 1,
		Second,
		Third,
		Fourth,
		Last
	}
}
