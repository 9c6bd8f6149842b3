using System;
using System.Windows.Forms;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Wraps a System.Windows.Forms.Timer, which has user interface affinity.
	/// Any events raised by this timer will occur on the same thread from which the timer was created.
	/// </summary>
	public class UserInterfaceAffinityTimer : ITimer
	{
		/// <summary>
		/// The logger, keyed on this class.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof(UserInterfaceAffinityTimer));

		/// <summary>
		/// A unique ID tells timer instances apart in debug logs.
		/// </summary>
		private string          itsID = Guid.NewGuid().ToString();
		private System.Windows.Forms.Timer itsTimer;

		public event EventHandler Elapsed;

		public UserInterfaceAffinityTimer(int interval)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"UserInterfaceAffinityTimer(double interval) called");

			if (theLog.IsDebugEnabled)
				theLog.Debug("UserInterfaceAffinityTimer initialized with a " + interval + " millisecond interval");

			itsTimer = new System.Windows.Forms.Timer();
			itsTimer.Interval = interval;
			// Tick runs on the thread that created the timer, which must be pumping messages for
			// Elapsed to fire.
			itsTimer.Tick += OnTimerElapsed;
		}
		/// <param name="timerID">If provided, can be used via logging to idenitfy what what instance of a timer needs debug information.</param>
		public UserInterfaceAffinityTimer(int interval, string timerID): this(interval)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"UserInterfaceAffinityTimer(double interval, string timerID) called");

			// An empty ID is refused so the prefix always means something in the logs.
			if (string.IsNullOrEmpty(timerID)) 
				throw new ArgumentException("timerID cannot be null or empty");

			// Keeps the GUID suffix, so two timers given the same ID still log distinctly.
			itsID = timerID + "-" + itsID;
			if (theLog.IsDebugEnabled)
				theLog.Debug("Leaving constructor with ID of: " + itsID);
		}
		/// <summary>
		/// Determines whether the timer is running. 
		/// </summary>
		/// <value><b>false</b> if the timer is not running; otherwise, <b>true</b>. The default is <b>false</b>.</value>
		public virtual bool Enabled
		{
			get
			{
				if (theLog.IsTraceEnabled)
					theLog.Trace(@"[Enabled] getter called");

				return itsTimer.Enabled;
			}
			set
			{
				if (theLog.IsTraceEnabled)
					theLog.Trace(@"[Enabled] setter called");

				itsTimer.Enabled = value;
			}
		}
		/// <summary>
		/// Gets or sets the time, in milliseconds, before the Elapsed event is raised after the Start method is called.
		/// </summary>
		/// <value>The time, in milliseconds, before the Elapsed event is raised. </value>
		public double Interval
		{
			get
			{
				if (theLog.IsTraceEnabled)
					theLog.Trace(@"[Interval] called");

				return itsTimer.Interval;
			}

			set
			{
				if (theLog.IsTraceEnabled)
					theLog.Trace(@"[Interval] setter called");

				// Fractions of a millisecond are dropped by the cast; for example, 1500.9 becomes
				// 1500.
				itsTimer.Interval = (int) value;
			}
		}
		public void Dispose()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"Dispose() called");

			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Starts the timer and enables this instance.
		/// </summary>
		public virtual void Start()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"Start() called");

			if (theLog.IsDebugEnabled)
				theLog.Debug("Timer ID: " + itsID);

			// Start and Stop check Enabled first, so repeated calls do nothing extra.
			if (!itsTimer.Enabled)
				itsTimer.Start();
		}
		/// <summary>
		/// Stops the timer and disables this instance.
		/// </summary>
		public virtual void Stop()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"Stop() called");

			if (theLog.IsDebugEnabled)
				theLog.Debug("Timer ID: " + itsID);

			if (itsTimer.Enabled) 
				itsTimer.Stop();
		}
		protected virtual void Dispose(bool isDisposing)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"Dispose(bool isDisposing) called");

			if (theLog.IsDebugEnabled)
				theLog.Debug("Timer ID: " + itsID);

			// The wrapped timer is disposed only on the explicit path, not from a finalizer.
			if (isDisposing)
				itsTimer.Dispose();
		}
		protected virtual void OnTimerElapsed(object sender, EventArgs e)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"OnTimerElapsed(object sender, EventArgs e) called");

			if (theLog.IsDebugEnabled)
				theLog.Debug("Timer ID: " + itsID);

			// Handler exceptions are logged and swallowed so one failure does not end the tick
			// loop.
			try
			{
				// Null when no handler is subscribed.
				if (!ReferenceEquals(Elapsed, null))
					Elapsed(this, e);
			}
			catch (Exception ex)
			{
				theLog.Error(ex, ex);
			}
		}
	}
}
