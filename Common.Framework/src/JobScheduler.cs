/*
 * Runs a callback through an invocation strategy at the times a schedule generator produces, one
 * run at a time. Start either runs the job at once or arms a one-shot timer for the next run time.
 * After each run, whether it succeeds or fails, OnTimerCallback calls ScheduleNextRun again, so
 * the timer is rearmed run by run rather than firing on a fixed period. Stop and Dispose release
 * the timer.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Provides a generic way of scheduling a job to run on a given schedule.
	/// </summary>
	public class JobScheduler
	{
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(JobScheduler));
        private System.Threading.Timer itsTimer;
        private IScheduleGenerator itsScheduleGenerator;
        private IInvocationStrategy itsInvocationStrategy;
        private String itsName;
        private MethodInvokerDelegate itsCallback;
        private bool itsRunImmediately;

		/// <summary>
		/// A non-empty name and all three references are required; the checks throw before any
		/// field is set.
		/// </summary>
		public JobScheduler(string name,
                            IScheduleGenerator scheduleGenerator,
                            IInvocationStrategy invocationStrategy,
                            MethodInvokerDelegate callback,
                            bool runImmediately)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[JobScheduler] called");

			if (string.IsNullOrEmpty(name))
				throw new ArgumentException("name cannot be null or empty");

			if (ReferenceEquals(scheduleGenerator, null))
				throw new ArgumentNullException("scheduleGenerator");

			if (ReferenceEquals(invocationStrategy, null))
				throw new ArgumentNullException("invocationStrategy");

			if (ReferenceEquals(callback, null))
				throw new ArgumentNullException("callback");

			itsScheduleGenerator = scheduleGenerator;
			itsInvocationStrategy = invocationStrategy;
            itsCallback = callback;
            itsName = name;
            itsRunImmediately = runImmediately;
		}

        public string Name
	    {
	        get { return itsName; }
	    }

	    public void Dispose()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("Dispose() called");

			Dispose(true);

			GC.SuppressFinalize(this);
		}

        public virtual void Start()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Start] called");

			this.ScheduleNextRun();
		}

		public virtual void Stop()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Stop] called");

			if (!ReferenceEquals(itsTimer, null)) itsTimer.Dispose();
		}

		protected virtual void Dispose(bool isDisposing)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose](isDisposing) called");

			this.Stop();

			new Disposer().Dispose(itsTimer);
		}

		protected virtual void ScheduleNextRun()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ScheduleNextRun] called");

            // The flag is cleared before the direct call, so the ScheduleNextRun made from
            // OnTimerCallback's finally block takes the timer branch. This first run happens on
            // the calling thread, and Start returns only after it finishes.
            if (itsRunImmediately)
            {
                itsRunImmediately = !itsRunImmediately;
                OnTimerCallback(null);
            }
            else
            {
                var now = DateTime.Now;
                var nextRun = itsScheduleGenerator.NextRunTime(now);

                if (theLog.IsInfoEnabled) theLog.Info(string.Format("[ScheduleNextRun] Scheduling '{0}' to run at: {1}", Name, nextRun));

                // The delay comes from a second clock read, a little later than the one passed to
                // the generator; e.g. a next run of 10:00:00 read at 09:58:30 gives a 90-second
                // delay.
                var spanUntilRun = nextRun - DateTime.Now;


                // The timer is created once and after that only rescheduled with Change.
                if (ReferenceEquals(itsTimer, null))
                    itsTimer = new System.Threading.Timer(OnTimerCallback, null, spanUntilRun, new TimeSpan(-1));
                else
                    itsTimer.Change(spanUntilRun, new TimeSpan(-1));
            }
		}

		private void OnTimerCallback(Object state)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[OnTimerCallback] called");

			// Exceptions from the job are logged and swallowed, so the finally block still
			// schedules the following run.
			try
			{
				itsInvocationStrategy.Invoke(itsCallback);
			}
            catch (Exception ex)
            {
                theLog.Error(string.Format("[ScheduleNextRun] Failed to run task: '{0}'", Name), ex);
            }
            finally
            {
                this.ScheduleNextRun();
            }
		}
	}
}
