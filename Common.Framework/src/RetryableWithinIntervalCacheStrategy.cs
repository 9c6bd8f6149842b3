/*
 * Decides when cached data should be reloaded by combining a flag with a minimum interval. After
 * Refresh, ShouldRefresh returns false until the refresher raises its Refresh event, and even then
 * only once the configured seconds have passed since that last Refresh. The constructor subscribes
 * to the refresher's event, and Dispose unsubscribes and clears the flag. Time is always read from
 * the supplied ITimeHelper.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
  /// <summary>
  /// RetryableWithinIntervalCacheStrategy.cs
  /// </summary>
  [Serializable]
  public class RetryableWithinIntervalCacheStrategy<T> : ICacheStrategy<T>, IDisposable
  {
    private static ILog theLog = new LoggerManager().GetLogger(typeof(RetryableWithinIntervalCacheStrategy<>));

    #region private data members
    private IRetryableCacheStrategyRefresher<T> itsRefresher;
    private ITimeHelper itsTimeHelper;
    private int itsIntervalInMillisecondsToRefreshOnlyOnceWithin;
    /// <summary>
    /// Starts true, so before the first Refresh the answer depends only on the interval measured
    /// from MinimumDateTime.Value.
    /// </summary>
    private bool itsShouldRefresh = true;
    /// <summary>
    /// The time of the last Refresh call on this strategy, despite the field's name; the event
    /// handler never changes it.
    /// </summary>
    private DateTime itsLastOnRefresherRefresh = MinimumDateTime.Value;
    #endregion private data members

    #region c'tors
    public RetryableWithinIntervalCacheStrategy(IRetryableCacheStrategyRefresher<T> refresher, ITimeHelper timeHelper, int intervalInSecondsToRefreshOnlyOnceWithin)
    {
      // Log...
      if (theLog.IsDebugEnabled)
        theLog.DebugFormat("[RetryableWithinIntervalCacheStrategy] passed intervalInSecondsToRefreshOnlyOnceWithin of {0}", intervalInSecondsToRefreshOnlyOnceWithin);

      if (object.ReferenceEquals(refresher, null)) throw new ArgumentNullException("refresher");
      if (object.ReferenceEquals(timeHelper, null)) throw new ArgumentNullException("timeHelper");

      itsRefresher = refresher;
      itsTimeHelper = timeHelper;
      // Converts seconds to milliseconds, for example 30 to 30000. The argument must stay at or
      // below 2,147,483 seconds for the product to fit in an int.
      itsIntervalInMillisecondsToRefreshOnlyOnceWithin = intervalInSecondsToRefreshOnlyOnceWithin * 1000;

      // While subscribed, the refresher holds a reference to this strategy until Dispose removes
      // the handler.
      refresher.Refresh += OnRefresherRefresh;
    }
    #endregion c'tors

    #region IDisposable members
    public virtual void Dispose()
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");

      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion IDisposable members

    #region ICacheStrategy<T> members
    public virtual void Refresh(T state)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Refresh] called");

      // Example with a 60-second interval: Refresh at t=0, event at t=20s, then ShouldRefresh
      // returns false at t=30s (30000 < 60000) and true at t=60s.
      itsShouldRefresh = false;
      itsLastOnRefresherRefresh = TimeHelper.Now;
    }

    public virtual bool ShouldRefresh(T state)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[ShouldRefresh] called");

      // Without an event since the last Refresh, the answer is false however much time has passed.
      if (false == itsShouldRefresh) return false;

      long calculateMillisecondsPassed = TimeHelper.CalculateMillisecondsPassed(itsLastOnRefresherRefresh, TimeHelper.Now);
      // The comparison uses >=, so exactly the interval already counts; with an interval of 0, any
      // non-negative elapsed time gives true while the flag is set. ShouldRefresh never clears the
      // flag, so it keeps returning true until Refresh is called.
      Boolean result = calculateMillisecondsPassed >= itsIntervalInMillisecondsToRefreshOnlyOnceWithin;

      if (theLog.IsDebugEnabled) 
        theLog.DebugFormat("[ShouldRefresh] returning {0}; calculateMillisecondsPassed is {1}", result, calculateMillisecondsPassed);
      
      return result;  
    }
    #endregion ICacheStrategy<T> members

    #region protected methods
    protected virtual ITimeHelper TimeHelper
    {
      get
      {
        return itsTimeHelper;
      }
    }

    /// <summary>
    /// With isDisposing false, only DisposeUnmanagedResources runs, and here that does nothing but
    /// log.
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");

      if (isDisposing)
        DisposeManagedResources();
      DisposeUnmanagedResources();
    }

    protected virtual void DisposeManagedResources()
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");

      if (false == ReferenceEquals(itsRefresher, null))
      {
        itsRefresher.Refresh -= OnRefresherRefresh;
        // Clearing the flag makes ShouldRefresh return false after disposal, because no further
        // events can set it.
        itsShouldRefresh = false;
      }
    }

    protected virtual void DisposeUnmanagedResources()
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
    }

    protected virtual void OnRefresherRefresh(T state)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[OnRefresherRefresh] called");

      // Only sets the flag; the interval check is left to ShouldRefresh.
      itsShouldRefresh = true;
    }
    #endregion protected methods
  }
}
