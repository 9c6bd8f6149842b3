/*
 * Decides whether data keyed by a state value should be fetched again. The answer is true when the
 * inner StateBasedCacheStrategy reports the state as new, or when at least the configured number
 * of seconds has passed since that state's last Refresh. Only Refresh records times, so callers
 * follow ShouldRefresh with a fetch and then Refresh. The default value of TState (null, or zero
 * for numeric types) uses a single timestamp field instead of the dictionary.
 */
using System;
using System.Collections.Generic;

namespace Common.Framework
{
	[Serializable]
	public class IntervalCacheStrategy<TState>:ICacheStrategy<TState>	
	{
		public IntervalCacheStrategy(Int32 retrieveIntervalInSeconds) : this(retrieveIntervalInSeconds, new TimeHelper())
		{
		}
		
		public IntervalCacheStrategy(Int32 retrieveIntervalInSeconds, ITimeHelper timeHelper)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IntervalCacheStrategy] called");

			if (ReferenceEquals(timeHelper, null)) throw new ArgumentNullException("timeHelper");

			// With an interval of zero, the time test passes whenever the recorded time is not in
			// the future.
			itsRetrieveIntervalInSeconds = retrieveIntervalInSeconds;
			itsTimeHelper = timeHelper;
			
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[IntervalCacheStrategy] initialized with {0} retrieveIntervalInSeconds", retrieveIntervalInSeconds);
		}
		
		public virtual void Refresh(TState state)
		{
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[Refresh] passed {0}", state);

			// The inner strategy sees every state first; its ShouldRefresh supplies the first-time
			// test.
			itsStateCacheStrategy.Refresh(state);

			// Dictionary keys cannot be null, so the default state's time is kept in its own
			// field.
			if (!Equals(default(TState), state))
				itsStateAndLastRetrieveTimeStorage[state] = itsTimeHelper.Now;
			else
				itsNullLastTimePassed = itsTimeHelper.Now;
		}
		
		public virtual Boolean ShouldRefresh(TState state)
		{
			// The three tests run in order and stop at the first that returns true.
			if (IsFirstTimePassingParticularState(state) ||
			    IsNullStateAndHasNotBeenPassedSinceRetrieveTimeInMilliseconds(state) ||
			    IsNonNullStateAndHasNotBeenPassedSinceRetrieveTimeInSeconds(state))
			{
				if (theLog.IsDebugEnabled) theLog.DebugFormat("[ShouldRefresh(TState state)] returning true");
				return true;
			}

			return false;
		}
		
		protected virtual Int32 RetrieveIntervalInSeconds { get { return itsRetrieveIntervalInSeconds; } }

		protected virtual Boolean IsFirstTimePassingParticularState(TState state)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsFirstTimePassingParticularState] called");

			return itsStateCacheStrategy.ShouldRefresh(state);
		}
		
		protected virtual Boolean IsNonNullStateAndHasNotBeenPassedSinceRetrieveTimeInSeconds(TState state)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsNonNullStateAndHasNotBeenPassedSinceRetrieveTimeInSeconds] called");
			
			if (Equals(default(TState), state)) return false;
			// A state with no stored time gets MinimumDateTime.Value recorded and used as its last
			// time.
			var lastTime = CollectionHelper.GetValueAndSetIfNotYetExisting<TState, DateTime>(state, itsStateAndLastRetrieveTimeStorage, () => MinimumDateTime.Value);

			// Milliseconds are converted to whole seconds before the comparison. With an interval
			// of 60, 60 000 ms gives 60 and returns true.
			var delta = itsTimeHelper.CalculateMillisecondsPassed(lastTime, itsTimeHelper.Now) / 1000;
			return delta >= RetrieveIntervalInSeconds;
		}

		protected virtual Boolean IsNullStateAndHasNotBeenPassedSinceRetrieveTimeInMilliseconds(TState state)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsNullStateAndHasNotBeenPassedSinceRetrieveTimeInMilliseconds] called");

			// The default state follows the same seconds rule, measured from
			// itsNullLastTimePassed.
			return Equals(default(TState), state) && (itsTimeHelper.CalculateMillisecondsPassed(itsNullLastTimePassed, itsTimeHelper.Now) / 1000) >= RetrieveIntervalInSeconds;
		}

		StateBasedCacheStrategy<TState> itsStateCacheStrategy = new StateBasedCacheStrategy<TState>();
		
		readonly IDictionary<TState,DateTime> itsStateAndLastRetrieveTimeStorage = new Dictionary<TState, DateTime>();

		/// <summary>
		/// Last refresh time of the default state value, which never enters the dictionary.
		/// </summary>
		DateTime itsNullLastTimePassed = MinimumDateTime.Value;

		Int32 itsRetrieveIntervalInSeconds;
		
		ITimeHelper itsTimeHelper;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(IntervalCacheStrategy<>));
	}
}
