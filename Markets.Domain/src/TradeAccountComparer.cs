/*
 * Orders trade accounts by their Description text, placing null accounts after all non-null ones.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Common.Logging;

#endregion

namespace Markets.Domain
{
    /// <summary>
    /// Provides a trade account comparer
    /// </summary>
    public class TradeAccountComparer : IComparer<ITradeAccount>
    {
        #region Private Members

        private static ILog theLog = new LoggerManager().GetLogger(typeof (TradeAccountComparer));

        #endregion
        #region Public Methods

        public virtual int Compare(ITradeAccount left, ITradeAccount right)
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[Compare] called");
            
            // Two nulls compare equal, a null left returns 1 and a null right returns -1, so
            // [null, A] sorts to [A, null]. A null Description on a non-null left account throws.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return 0;
            else if (ReferenceEquals(left, null))
                return 1;
            else if (ReferenceEquals(right, null))
                return -1;
            else
                return left.Description.CompareTo(right.Description);
        }
        #endregion
    }
}
