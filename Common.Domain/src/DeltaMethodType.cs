/*
 * Names two delta methods: fixed, or one-day standard deviation.
 */
namespace Common.Domain
{
	public enum DeltaMethodType
	{
		Fixed,
		OneDayStandardDeviation
	}
}
