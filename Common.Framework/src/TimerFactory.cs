/*
 * Each Create call builds a new Timer from the interval, ID and elapsed handler, for callers that
 * depend on ITimerFactory.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class TimerFactory : ITimerFactory
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimerFactory));

		#region ITimerFactory Members
		public ITimer Create(double interval, string timerID, EventHandler elapsedHandler)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Create] called");

			return new Timer(interval, timerID, elapsedHandler);
		}
		#endregion
	}
}
