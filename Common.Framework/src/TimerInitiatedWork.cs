/*
 * Runs a delegate on a timer with the most recently supplied arguments, once per pending batch.
 * AddWork stores an argument array. Each timer tick atomically takes that array, stops the timer,
 * invokes the delegate and restarts the timer, and a tick does nothing if no work was added since
 * the last run. Disposing runs any pending work one last time before disposing the timer, so work
 * added before disposal still runs once.
 */
namespace Common.Framework
{
    using System;
    using System.Diagnostics;

    public class TimerInitiatedWork : IDisposable
    {
        #region Constructors

        public TimerInitiatedWork(double timerIntervalInMilliseconds, string idForWorkBeingDone, Delegate workToCallWhenTimerElapses)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[TimerInitiatedWork] called");
            Initialize(timerIntervalInMilliseconds, idForWorkBeingDone, workToCallWhenTimerElapses);
        }
        #endregion

        #region Methods

        public virtual void AddWork(params object[] argumentsToDelegate)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[AddWork] called");
            // Each call replaces any arguments not yet consumed, so two calls between ticks run
            // the delegate once with the second set; null is stored as an empty array, which still
            // counts as pending work.
            itsDelegateArguments = !ReferenceEquals(argumentsToDelegate, null)? argumentsToDelegate : new object[] {};
        }

        public void Dispose()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[Dispose()] called");
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Properties

        protected virtual ITimer Timer
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[Timer] called");
                // The timer is created on first access from the interval and ID stored by
                // Initialize, so those fields must be set before anything touches Timer; Elapsed
                // is wired to OnTimerElapsed only at creation.
                return LazyFactory.Get(ref itsTimer, () =>
                {
                    ITimer newTimer = new Timer(itsIntervalInMilliseconds, itsIDForWorkBeingDone);
                    newTimer.Elapsed += OnTimerElapsed;
                    return newTimer;
                });
            }
        }
        #endregion

        #region Dispose

        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[Dispose(bool isDisposing)] called");
            if (isDisposing)
                DisposeManagedResources();
            DisposeUnmanagedResources();
        }

        protected virtual void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[DisposeManagedResources] called");
            DoWorkIfItExists();
            // Pending work runs before the timer is disposed, and DoWorkIfItExists restarts the
            // timer in its finally block, so the timer is disposed right after being started
            // again.
            new Disposer().Dispose(new IDisposable[] { Timer });
        }

        protected virtual void DisposeUnmanagedResources()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[DisposeUnmanagedResources] called");
        }
        #endregion

        #region Event Handlers

        protected virtual void Initialize(double timerIntervalInMilliseconds, string idForWorkBeingDone, Delegate workToCallWhenTimerElapses)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[Initialize] called");
            // Validation runs before any field is assigned, so a rejected argument leaves no timer
            // created or started.
            ValidateArguments(timerIntervalInMilliseconds, idForWorkBeingDone, workToCallWhenTimerElapses);
            itsIntervalInMilliseconds = timerIntervalInMilliseconds;
            itsIDForWorkBeingDone = idForWorkBeingDone;
            itsDelegate = workToCallWhenTimerElapses;
            // Must be the last call made in the Initialization
            Timer.Start();
        }

        protected virtual void OnTimerElapsed(object sender, EventArgs e)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[OnTimerElapsed] called");
            DoWorkIfItExists();
        }
        #endregion

        #region Event Firing Methods

        protected virtual void DoWorkIfItExists()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[DoWorkIfItExists] called");
            try
            {
                // Exchange takes the pending arguments and leaves null in one atomic step, so two
                // ticks, or a tick and Dispose, cannot both run the same batch, and AddWork calls
                // made during the run form a new batch.
                object[] arguments = System.Threading.Interlocked.Exchange(ref itsDelegateArguments, null);
                if (ReferenceEquals(arguments, null))
                {
                    if (theLog.IsInfoEnabled)
                        theLog.Info("[OnTimerElapsed] returning without doing anything for work ID of " + itsIDForWorkBeingDone);
                    return;
                }
                Timer.Stop();
                Stopwatch clock = new Stopwatch();
                clock.Start();
                // An empty argument array is passed as null, which DynamicInvoke treats as a call
                // with no arguments.
                if(arguments.Length <= 0)
                    arguments = null;
                itsDelegate.DynamicInvoke(arguments);
                clock.Stop();
                if(theLog.IsInfoEnabled)
                    theLog.Info("[OnTimerElapsed] did work represented by ID of " + itsIDForWorkBeingDone + " in " + clock.ElapsedMilliseconds + " ms");
            }
            catch(Exception exc)
            {
                // Exceptions from the delegate, including those DynamicInvoke wraps in
                // TargetInvocationException, are logged with the work ID and are not rethrown to
                // the timer or to Dispose.
                theLog.Error("[OnTimerElapsed] experienced an error when processing work with ID of " + itsIDForWorkBeingDone, exc);
            }
            finally
            {
                // The batch was taken before the work ran and the timer always restarts, even after
                // an exception, so a failing batch is dropped, not retried.
                Timer.Start();
            }
        }
        #endregion

        #region Validation Methods

        protected virtual void ValidateArguments(double timerIntervalInMilliseconds, string idForWorkBeingDone,
                                                        Delegate workToCallWhenTimerElapses)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[ValidateArguments] called");
            if(timerIntervalInMilliseconds <= 0)
                throw new ArgumentException("timerIntervalInMilliseconds must be greater than zero");
            if(string.IsNullOrEmpty(idForWorkBeingDone))
                throw new ArgumentException("idForWorkBeingDone cannot be null or empty");
            if(ReferenceEquals(workToCallWhenTimerElapses, null))
                throw new ArgumentNullException("workToCallWhenTimerElapses");
        }
        #endregion

        #region Member Variables

        private string itsIDForWorkBeingDone;
        private ITimer itsTimer;
        private double itsIntervalInMilliseconds;
        private Delegate itsDelegate;
        private object[] itsDelegateArguments;
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(TimerInitiatedWork));
        #endregion
    }
}
