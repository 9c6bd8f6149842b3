using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Encapsulates the concepts of identifier, calendar, instrument and price to build a more complicated construct.
    /// </summary>
    [Serializable]
    public class OptionInstrumentQuote : InstrumentQuoteBase
    {
        /// <summary>
        /// The logger is created under OptionInstrumentQuote's type, so this class's log output
        /// appears under that name.
        /// </summary>
        private static ILog theLog =
            new LoggerManager().GetLogger(typeof (OptionInstrumentQuote));

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="instrument">Tradable instrument.</param>
        /// <param name="price">Price for the instrument.</param>
        /// <param name="strikePrice">Strike price.</param>
        /// <param name="legType">Leg type.</param>
        /// <param name="quoteDate">Date associated with strike price.</param>
        /// <exception cref="ArgumentException">
        /// Thrown if strikePrice is NotANumberDecimal.
        /// </exception>
        public OptionInstrumentQuote(OptionInstrument instrument, IDecimal price,
            IDecimal strikePrice, SpreadLegType legType, IDateTime quoteDate) :
            base(instrument, price, strikePrice, legType, quoteDate)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[OptionInstrumentQuote] called");
            }

            // The check runs after the base constructor, so the base has already received the NaN
            // strike by the time the exception is thrown.
            if (NotANumberDecimal.Instance.Equals(strikePrice))
            {
                throw new ArgumentException(
                    "strikePrice cannot be equal to NotANumberDecimal when constructing an OptionInstrumentQuote");
            }
        }
    }
}
