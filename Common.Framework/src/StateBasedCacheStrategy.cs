/*
 * Decides whether a state needs refreshing. ShouldRefresh stays true for a state until Refresh has
 * recorded it. Recorded states are never removed. Null, or the default of a value type, is tracked
 * by a separate flag, because it cannot be stored as a dictionary key.
 */
using System;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class StateBasedCacheStrategy<TState> : ICacheStrategy<TState>
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (StateBasedCacheStrategy<>));
        private bool itsNullHasBeenPassed;

        /// <summary>
        /// Used as a set. Each key maps to itself.
        /// </summary>
        private IDictionary<TState, TState> itsStateHolder = new Dictionary<TState, TState>();

        #region ICacheStrategy<TState> Members

        public StateBasedCacheStrategy()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[StateBasedCacheStrategy] called");
        }

        public virtual void Refresh(TState state)
        {
            // For value types the default, such as 0, is treated the same way as null.
            if (Equals(default(TState), state))
            {
                itsNullHasBeenPassed = true;
            }
            else
                itsStateHolder[state] = state;
        }

        public virtual bool ShouldRefresh(TState state)
        {
            if (Equals(default(TState), state))
                return !itsNullHasBeenPassed;

            return !itsStateHolder.ContainsKey(state);
        }

        #endregion
    }
}
