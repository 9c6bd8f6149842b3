/*
 * A Timer whose first tick comes after firstInterval and every later tick after interval. Each
 * constructor lets the base build the inner timer with interval, saves that value, then swaps in
 * firstInterval; every tick restores the saved interval before subscribers run.
 */
using System;
using System.Timers;
using Common.Logging;



namespace Common.Framework
{
	public class TimerWithDifferentFirstInterval:
		Timer
	{
		private double itsOriginalInterval;

		public TimerWithDifferentFirstInterval(double interval, double firstInterval):
			base(interval)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TimerWithFirstEventDelayed(double interval, double firstInterval)] called");
			// Read back from the inner timer, so it holds exactly the interval the base
			// constructor set.
			itsOriginalInterval = InternalTimer.Interval;
			InternalTimer.Interval = firstInterval;
		}

		public TimerWithDifferentFirstInterval(double interval, double firstInterval, string timerID):
			base(interval, timerID)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TimerWithFirstEventDelayed(double interval, double firstInterval, string timerID)] called");
			itsOriginalInterval = InternalTimer.Interval;
			InternalTimer.Interval = firstInterval;
		}

		public TimerWithDifferentFirstInterval(double interval, double firstInterval, string timerID, EventHandler elapsedHandler):
			base(interval, timerID, elapsedHandler)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TimerWithFirstEventDelayed(double interval, double firstInterval, string timerID, EventHandler elapsedHandler)] called");
			itsOriginalInterval = InternalTimer.Interval;
			InternalTimer.Interval = firstInterval;
		}

		protected override void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[OnTimerElapsed] called");
			// Example: interval 1000 and firstInterval 5000 tick at 5 s, then every 1 s; later
			// ticks reassign the same value.
			InternalTimer.Interval = itsOriginalInterval;
			base.OnTimerElapsed(sender, e);
		}


		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimerWithDifferentFirstInterval));
	}
}
