/*
 * Computes the next scheduled run time, counting from a given starting time.
 */
using System;

namespace Common.Framework
{
	public interface IScheduleGenerator
	{
		DateTime NextRunTime( DateTime fromTime );
	}
}
