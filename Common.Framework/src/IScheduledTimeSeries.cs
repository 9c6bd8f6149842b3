/*
 * Returns the next pair of DateTime values from a scheduled series.
 */
namespace Common.Framework
{
	public interface IScheduledTimeSeries
	{
		IPair<System.DateTime> Next();
	}
}
