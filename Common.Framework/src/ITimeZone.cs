/*
 * Describes a time zone by its base UTC offset, daylight-saving adjustment and names, and supports
 * equality comparison.
 */
using System;

namespace Common.Framework
{
	public interface ITimeZone : IEquatable<ITimeZone>
	{
		TimeSpan BaseUtcOffset { get; }
		IDaylightSavingsTimeAdjustment DaylightSavingsAdjustment { get; }
		string DisplayName { get; }
		string StandardName { get; }
	}
}
