/*
 * Memoizes the results of a retriever delegate per state, asking an ICacheStrategy whether a
 * stored entry must be reloaded. RetrieveValue sends a null state to one dedicated field and every
 * other state to a dictionary keyed by state. Both paths use double-checked locking: a check
 * without the lock, then the same check repeated under one shared lock before calling the
 * retriever, storing its result and reporting the reload to the strategy through Refresh. A result
 * equal to default(TReturnType) counts as not cached, so a retriever that returns null or default
 * is called again on every request.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
namespace Common.Framework
{
    /// <summary>
    /// This class will create a cache of objects.
    /// </summary>
    [Serializable]
    public class RetrieverCache<TState, TReturnType>
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(RetrieverCache<,>));
        private ICacheStrategy<TState> itsCacheStrategy;
        /// <summary>
        /// Both the null and non-null paths take this one lock, so at most one retrieval runs at a
        /// time across all states.
        /// </summary>
        private SynchronizationLockObject itsCachedObjectLock = new SynchronizationLockObject("itsCachedObjectLock");
        /// <summary>
        /// The null state's result lives here instead of in the dictionary.
        /// </summary>
        private TReturnType itsCachedObjectForNullState;
        private Function<TState, TReturnType> itsCachedObjectRetriever;
        private IDictionary<TState, TReturnType> itsDictionary = new ThreadSafeDictionary<TState, TReturnType>();

        /// <summary>
        /// Creates a new instance of <see cref="RetrieverCache{TState,TReturnType}"/>
        /// </summary>
        public RetrieverCache(ICacheStrategy<TState> cacheStrategy, Function<TState, TReturnType> cachedObjectRetriever)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieverCache] called");
            // Both arguments are required; a null for either fails at construction instead of on
            // the first lookup.
            if (ReferenceEquals(cacheStrategy, null)) throw new ArgumentNullException("cacheStrategy");
            if (ReferenceEquals(cachedObjectRetriever, null)) throw new ArgumentNullException("cachedObjectRetriever");
            itsCacheStrategy = cacheStrategy;
            itsCachedObjectRetriever = cachedObjectRetriever;
        }

        /// <summary>
        /// Retrieves the cached value.
        /// </summary>
        public virtual TReturnType RetrieveValue(TState state)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveValue] called");
            // For a value-type TState the boxed state is never null, so it always takes the
            // non-null path; only a null reference or an empty Nullable<T> reaches the null-state
            // path.
            return ReferenceEquals(state, null)
                ? RetrieveValueForNullState(state)
                : RetrieveValueForNonNullState(state);
        }

        #region Protected Members

        /// <summary>
        /// The stategy to follow cache invalidation and refresh.
        /// </summary>
        protected virtual ICacheStrategy<TState> CacheStrategy
        {
            get { return itsCacheStrategy; }
        }

        /// <summary>
        /// Retrieves an object for a non-null state.
        /// </summary>
        protected virtual TReturnType RetrieveValueForNonNullState(TState state)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveValueForNonNullState] called");
            TReturnType result;
            itsDictionary.TryGetValue(state, out result);
            // Lock-free first check; ShouldRefresh may therefore be asked twice for one reload.
            if (Equals(default(TReturnType), result) || CacheStrategy.ShouldRefresh(state))
            {
                using (new SynchronizationLock(itsCachedObjectLock))
                {
                    // Re-read under the lock because another thread may have stored a value while
                    // this one waited; without it, every waiting caller would run the retriever
                    // again.
                    itsDictionary.TryGetValue(state, out result);
                    if (Equals(default(TReturnType), result) || CacheStrategy.ShouldRefresh(state))
                    {
                        if (theLog.IsDebugEnabled) theLog.DebugFormat("[RetrieveValueForNonNullState] is attempting to retrieve object");
                        result = itsCachedObjectRetriever(state);
                        // The indexer overwrites a stale entry for the same state.
                        itsDictionary[state] = result;
                        // The strategy is told after the new value is stored.
                        CacheStrategy.Refresh(state);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Retrieves an object for a null state.
        /// </summary>
        protected virtual TReturnType RetrieveValueForNullState(TState state)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RetrieveValueForNullState] called");
            if (Equals(default(TReturnType), itsCachedObjectForNullState) || CacheStrategy.ShouldRefresh(state))
            {
                using (new SynchronizationLock(itsCachedObjectLock))
                {
                    // Repeated under the lock for the same reason as the non-null path, so waiting
                    // callers reuse the value the first one loaded.
                    if (Equals(default(TReturnType), itsCachedObjectForNullState) || CacheStrategy.ShouldRefresh(state))
                    {
                        if (theLog.IsDebugEnabled) theLog.DebugFormat("[RetrieveValueForNullState] is attempting to retrieve object");
                        itsCachedObjectForNullState = itsCachedObjectRetriever(state);
                        if (theLog.IsDebugEnabled) theLog.DebugFormat("[RetrieveValueForNullState] retrieved object: {0}", itsCachedObjectForNullState);
                        CacheStrategy.Refresh(state);
                    }
                }
            }
            return itsCachedObjectForNullState;
        }
        #endregion
    }
}
