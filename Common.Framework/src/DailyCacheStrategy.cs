/*
 * TimeOfDayCacheStrategy pinned to midnight, a TimeOfDay of 0:00:00; only the time helper comes
 * from the caller.
 */
using Common.Logging; using System;

namespace Common.Framework
{
	[Serializable]
	public class DailyCacheStrategy<TState> : TimeOfDayCacheStrategy<TState>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DailyCacheStrategy<>));
		
		public DailyCacheStrategy(ITimeHelper timeHelper) : base(new TimeOfDay(0, 0, 0), timeHelper)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DailyCacheStrategy] called");
		}
	}
}
