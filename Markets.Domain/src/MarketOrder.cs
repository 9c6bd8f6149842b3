#region Using Directives

using System;

using Common.Domain;
using Common.Logging;
#endregion

namespace Markets.Domain
{
    /// <summary>
    /// Provides an encapsulation for a market order.
    /// </summary>
    [Serializable]
    public class MarketOrder
    {
        #region Private Members

        private static ILog theLog = new LoggerManager().GetLogger(typeof(MarketOrder));

        #endregion

        #region Protected Members

        #endregion

        #region Public Members

        /// <summary>
        /// Provides a constructor for an IMarketOrder object that takes an IMarketOrder to copy.
        /// </summary>
        /// <param name="marketOrder">Market order to copy.</param>
        public MarketOrder(MarketOrder marketOrder)
            : this(marketOrder.ID, marketOrder.Direction, marketOrder.Size, marketOrder.Quote, marketOrder.ExternalSystemID)
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[MarketOrder(IMarketOrder marketOrder)] constructor called");
        }

        /// <summary>
        /// Provides a constructor for an IMarketOrder object that takes the parameter.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="direction">Direction of transaction.</param>
        /// <param name="size">Size of transaction.</param>
        /// <param name="quote">Quote for this order</param>
        /// <param name="externalSystemID"></param>
        public MarketOrder(GuidUID id, ITransactionDirection direction, PositiveInteger size, IInstrumentQuote quote, IUID externalSystemID)
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[MarketOrder(GuidUID id, ITransactionDirection direction, PositiveInteger size, IInstrumentQuote quote, IUID externalSystemID)] constructor called");
            
            // Every argument is required. A null argument throws ArgumentNullException naming the
            // parameter, and the fields are never left partly set.
            if (ReferenceEquals(id, null))
                throw new ArgumentNullException("id");
            if (ReferenceEquals(direction, null))
                throw new ArgumentNullException("direction");
            if (ReferenceEquals(size, null))
                throw new ArgumentNullException("size");
            if (ReferenceEquals(quote, null))
                throw new ArgumentNullException("quote");
            if (ReferenceEquals(externalSystemID, null))
                throw new ArgumentNullException("externalSystemID");

            itsID = id;
            itsDirection = direction;
            itsSize = size;
            itsQuote = quote;
            itsExternalSystemID = externalSystemID;
        }
        #endregion

        #region IMarketOrder Members
        /// <summary>
        /// Direction of the transaction.
        /// </summary>
        public virtual ITransactionDirection Direction
        {
            get { return itsDirection; }
        }

        /// <summary>
        /// Identifies the external system that is associated with this market order.
        /// </summary>
        public virtual IUID ExternalSystemID
        {
            get { return itsExternalSystemID; }
        }

        /// <summary>
        /// A <see cref="GuidUID"/> that uniquely identifies this market order.
        /// </summary>
        public virtual GuidUID ID
        {
            get { return itsID; }
        }

        /// <summary>
        /// Quote for a market order.
        /// </summary>
        public virtual IInstrumentQuote Quote
        {
            get { return itsQuote; }
        }

        /// <summary>
        /// Size of transaction.
        /// </summary>
        public virtual PositiveInteger Size
        {
            get { return itsSize; }
        }

        #endregion

        #region IString Members

        public override String ToString()
        {
            // The format indices are out of parameter order on purpose, so the quote prints first
            // and the ID prints last.
            return string.Format("Quote: {4}; Direction: {2}; Size: {3}; ID: {0}; ExternalSystemID: {1}", itsID, itsExternalSystemID, itsDirection, itsSize, itsQuote);
        }

        #endregion

        #region Private Members

        private GuidUID itsID;
        private IUID itsExternalSystemID;
        private ITransactionDirection itsDirection;
        private PositiveInteger itsSize;
        private IInstrumentQuote itsQuote;
        #endregion
    }
}
