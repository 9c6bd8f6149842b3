/*
 * Wraps a System.Timers.Timer and re-raises its ticks as a plain EventHandler Elapsed event whose
 * sender is this wrapper. Each instance carries an ID, a fresh GUID optionally prefixed with a
 * caller-supplied name, used in log messages and to name the thread that handles a tick when it
 * has no name yet. Exceptions thrown by Elapsed subscribers are logged and swallowed rather than
 * passed to the inner timer.
 */
using System;
using System.Threading;
using System.Timers;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// This is a new "Timer" that will substitute for System.Timers.Timer.
	/// </summary>
	public class Timer:
		ITimer, IDisposable
	{
		private System.Timers.Timer itsTimer;
		private string itsID = Guid.NewGuid().ToString();

		public Timer(double interval)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Timer](double interval) called");
			if (theLog.IsDebugEnabled) theLog.Debug("[Timer] initialized with a " + interval + " millisecond interval");
			itsTimer = new System.Timers.Timer(interval);
			// OnTimerElapsed is virtual, so a subclass override runs for every tick of the inner
			// timer.
			itsTimer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
		}

		public Timer(double interval, string timerID):
			this(interval)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Timer](double interval, string timerID) called");
			if (string.IsNullOrEmpty(timerID)) throw new ArgumentException("timerID cannot be null or empty");
			// Example: timerID "quotes" gives an ID of "quotes-" followed by the GUID text.
			itsID = timerID + "-" + itsID;
			if (theLog.IsDebugEnabled) theLog.Debug("[Timer] Leaving constructor with ID of: " + itsID);
		}

		public Timer(double interval, string timerID, EventHandler elapsedHandler) :
			this(interval, timerID)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Timer](double interval, string timerID, EventHandler elapsedHandler) called");
			// The inner timer has not been started yet, so no tick fires before this handler is
			// attached.
			Elapsed += elapsedHandler;
		}

		#region ITimer Members

		public virtual bool Enabled
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Enabled] getter called");
				return itsTimer.Enabled;
			}
			set
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Enabled] called");
				itsTimer.Enabled = value;
			}
		}

		public double Interval
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Interval] getter called");
				if (theLog.IsDebugEnabled) theLog.DebugFormat("[Interval] returning {0}", InternalTimer.Interval);
				return InternalTimer.Interval;
			}
			set
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Interval] setter called");
				InternalTimer.Interval = value;
				if (theLog.IsDebugEnabled) theLog.DebugFormat("[Interval] set to {0}", value);
			}
		}

		public event EventHandler Elapsed;

		public void Dispose()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose]() called");
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Causes the timer to start elapsing time and eventually raising events.
		/// </summary>
		public virtual void Start()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("Start() called");
			if (theLog.IsDebugEnabled) theLog.Debug("[Start] Timer ID: " + itsID);
			// Start on a running timer is skipped, so its current countdown continues.
			if (itsTimer.Enabled == false) itsTimer.Start();
		}

		/// <summary>
		/// Stop the timer.
		/// </summary>
		public virtual void Stop()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("Stop() called");
			if (theLog.IsDebugEnabled) theLog.Debug("[Stop] Timer ID: " + itsID);
			// Stop on a stopped timer is likewise skipped.
			if (itsTimer.Enabled == true) itsTimer.Stop();
		}

		#endregion

		protected virtual System.Timers.Timer InternalTimer
		{
			get
			{
				return itsTimer;
			}
		}

		protected virtual void Dispose(bool isDisposing)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("Dispose(bool isDisposing) called");
			if (theLog.IsDebugEnabled) theLog.Debug("[Dispose] Timer ID: " + itsID);
			// With isDisposing false nothing is released; only the public Dispose path disposes
			// the inner timer.
			if (isDisposing == true) itsTimer.Dispose();
		}

		protected virtual void OnTimerElapsed(object sender, ElapsedEventArgs e)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("OnTimerElapsed(object sender, EventArgs e) called");
			if (theLog.IsDebugEnabled) theLog.Debug("[OnTimerElapsed] Timer ID: " + itsID);
			// Ticks run on pool threads; a thread without a name takes this timer's ID, while one
			// already named keeps its name, possibly from another timer.
			if (string.IsNullOrEmpty(Thread.CurrentThread.Name)) Thread.CurrentThread.Name = itsID;
			try
			{
#pragma warning disable 1591
				// An exception from one subscriber stops the remaining handlers in the list but is
				// logged here instead of reaching the inner timer.
				if (object.ReferenceEquals(Elapsed, null) == false) Elapsed(this, e);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
			}
#pragma warning restore 1591
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(Timer));
	}
}
