using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Encapsulates data needed to represent a future for the purposes of calculating strike prices.
    /// </summary>
    [Serializable]
    public class FutureParameter : IFutureParameter
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(FutureParameter));

        private FutureInstrumentQuote itsQuote;
        private IDecimal itsPriceAdjustment;

        /// <summary>
        /// Constructor accepting future quote and front month adjustment.
        /// </summary>
        /// <param name="quote">Future quote that represents a month in the sequence of column months.</param>
        /// <param name="priceAdjustment">Amount to adjust front month by to arrive at true futures price.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown if <paramref name="quote"/> is null.
        /// </exception>
        public FutureParameter(FutureInstrumentQuote quote, IDecimal priceAdjustment)
        {
            if (ReferenceEquals(quote, null))
            {
                throw new ArgumentNullException("quote");
            }
            // Null is checked before logging, but priceAdjustment may still be null and is stored
            // as it is.
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[FutureParameter] passed quote of {0} and price adjustment of {1}",
                    quote, priceAdjustment);
            }
            itsQuote = quote;
            itsPriceAdjustment = priceAdjustment;
        }

        /// <summary>
        /// Amount to adjust front month by to arrive at true futures price.
        /// </summary>
        public virtual IDecimal PriceAdjustment
        {
            get
            {
                return itsPriceAdjustment;
            }
        }

        /// <summary>
        /// Future quote that represents a month in the sequence of column months.
        /// </summary>
        public virtual IInstrumentQuote Quote
        {
            get
            {
                return itsQuote;
            }
        }

        /// <summary>
        /// Applies a price change to the current instance of the future and returns a
        /// new future representing the applied change.
        /// </summary>
        /// <param name="priceChange">The price change to be applied.</param>
        /// <returns>The new future with the change applied.</returns>
        public virtual IFutureParameter ApplyPriceChange(IDecimal priceChange)
        {
            // The change is applied to the quote price only. PriceAdjustment is not involved.
            decimal price = (Quote.Price.Operand + priceChange.Operand).Value;
            DateTime expirationDate = Quote.Instrument.InstrumentExpirationDate.ExpirationDate.Value;
            string productCode = Quote.Instrument.Product.Code.Value;
            string contractDateCode = Quote.Instrument.InstrumentExpirationDate.ContractDate.Code;

            // The quote is replaced in place and this same instance is returned, so callers who
            // hold the object see the new price. Use Copy first if the original has to stay
            // unchanged.
            itsQuote = InstrumentQuoteFactory.Instance.Create
                (productCode, contractDateCode, price, expirationDate);

            return this;
        }

        /// <summary>
        /// Returns a copy of the current instance of this object.
        /// </summary>
        /// <returns>Covariant future parameter.</returns>
        public virtual IFutureParameter Copy()
        {
            // The copy builds a new instrument and quote, but the product, expiration and price
            // objects are shared with the original.
            Instrument instrument = new Instrument(Quote.Instrument.Product,
                new FutureSecurityType(), Quote.Instrument.InstrumentExpirationDate);
            FutureInstrument future = new FutureInstrument(instrument);
            FutureInstrumentQuote quote = new FutureInstrumentQuote(future, Quote.Price, Quote.Date);

            return new FutureParameter(quote, PriceAdjustment);
        }

        /// <summary>
        /// Changes the expiration date of this future parameter's future contract.
        /// </summary>
        /// <param name="expirationDate">
        /// The future contract's new expiration date.
        /// </param>
        /// <returns>
        /// Covariant future parameter.
        /// </returns>
        public virtual IFutureParameter SetExpirationDate(DateTime expirationDate)
        {
            string productCode = Quote.Instrument.Product.Code.Value;
            string contractDateCode = Quote.Instrument.InstrumentExpirationDate.ContractDate.Code;
            decimal price = Quote.Price.Value;

            // The quote is rebuilt with the same product, contract code and price, and only the
            // expiration date changes.
            itsQuote = InstrumentQuoteFactory.Instance.Create
                (productCode, contractDateCode, price, expirationDate);

            return this;
        }

        /// <summary>
        /// Changes the price of this future parameter's future contract.
        /// </summary>
        /// <param name="price">
        /// The future contract's new price.
        /// </param>
        /// <returns>
        /// Covariant future parameter.
        /// </returns>
        public virtual IFutureParameter SetPrice(decimal price)
        {
            DateTime expirationDate = Quote.Instrument.InstrumentExpirationDate.ExpirationDate.Value;
            string productCode = Quote.Instrument.Product.Code.Value;
            string contractDateCode = Quote.Instrument.InstrumentExpirationDate.ContractDate.Code;

            // Product, contract code and expiration date are kept, and only the price is replaced.
            itsQuote = InstrumentQuoteFactory.Instance.Create
                (productCode, contractDateCode, price, expirationDate);

            return this;
        }

        /// <summary>
        /// Changes the price adjustment property of this future parameter.
        /// </summary>
        /// <param name="priceAdjustment">
        /// The new price adjustment property.
        /// </param>
        /// <returns>
        /// Covariant future parameter.
        /// </returns>
        public virtual IFutureParameter SetPriceAdjustment(IDecimal priceAdjustment)
        {
            itsPriceAdjustment = priceAdjustment;

            return this;
        }

        /// <summary>
        /// Represents this instance in a more human-readable form.
        /// </summary>
        /// <returns><see cref="string"/> that represents this instance.</returns>
        public override string ToString()
        {
            return string.Format("Quote: {0}; PriceAdjustment: {1}", Quote, PriceAdjustment);
        }
    }
}
