/*
 * Combines several cache strategies into one: ShouldRefresh returns true as soon as any wrapped
 * strategy says so, asking them in array order, while Refresh is passed to every strategy. With an
 * empty array, ShouldRefresh always returns false and Refresh does nothing.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
  /// <summary>
  /// MultipleCacheStrategy.cs - will trigger <see cref="ShouldRefresh"/> if any of the strategies it is directing says we should refresh
  /// </summary>
  [Serializable]
  public class MultipleCacheStrategy<T>: ICacheStrategy<T>
  {
    private static ILog theLog = new LoggerManager().GetLogger(typeof(MultipleCacheStrategy<>));

    #region private data members
    /// <summary>
    /// The array is stored as given, so later changes to its elements by the caller show through
    /// here.
    /// </summary>
    ICacheStrategy<T>[] itsCacheStrategies;
    #endregion private data members

    #region c'tors
    public MultipleCacheStrategy(params ICacheStrategy<T>[] cacheStrategies)
    {
      if (theLog.IsDebugEnabled) 
          theLog.DebugFormat("[MultipleCacheStrategy] passed cacheStrategies: {0}", cacheStrategies.GetStringFromItemsInEnumerable("Cache Strategies"));

      if (object.ReferenceEquals(cacheStrategies, null)) throw new ArgumentNullException("cacheStrategies");
      
      itsCacheStrategies = cacheStrategies;
    }
    #endregion c'tors

    #region ICacheStrategy<T> members
    public virtual void Refresh(T state)
    {
      if (theLog.IsTraceEnabled) 
        theLog.Trace("[Refresh] called");

      // Each strategy's Refresh runs through TryCatchExecution.Execute with this class's log, one
      // strategy after another.
      foreach (ICacheStrategy<T> aCacheStrategy in itsCacheStrategies)
        TryCatchExecution.Execute(theLog, () => aCacheStrategy.Refresh(state));
    }

    public virtual bool ShouldRefresh(T state)
    {
      if (theLog.IsTraceEnabled) 
        theLog.Trace("[ShouldRefresh] called");

      foreach (ICacheStrategy<T> aCacheStrategy in itsCacheStrategies)
      {
        // Strategies after the first one that returns true are not asked, and an exception thrown
        // here is not caught, so it reaches the caller.
        if (aCacheStrategy.ShouldRefresh(state))
          return true;
      }

      return false;
    }
    #endregion ICacheStrategy<T> members
  }
}
