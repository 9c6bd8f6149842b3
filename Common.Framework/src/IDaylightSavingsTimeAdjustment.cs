/*
 * Pairs the change into daylight saving time with the change back.
 */
namespace Common.Framework
{
	public interface IDaylightSavingsTimeAdjustment
	{
		IDaylightSavingsTimeChange DaylightSavingsTimeChange { get; }
		IDaylightSavingsTimeChange NonDaylightSavingsTimeChange { get; }
	}
}
