using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    ///  class FutureInstrumentQuote treats quotes on futures.
    /// </summary>
    [Serializable]
    public class FutureInstrumentQuote : InstrumentQuoteBase
    {
        /// <summary>
        /// This is a static logger shared across quotes and left out of the serialized state.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(FutureInstrumentQuote));

        /// <summary>
        ///  constructor.
        /// </summary>
        /// <param name="instrument">an instrument</param>
        /// <param name="price">a price</param>
        /// <param name="quoteDate">date of quote</param>
        public FutureInstrumentQuote(FutureInstrument instrument, IDecimal price, IDateTime quoteDate)
            : base(instrument, price, NotANumberDecimal.Instance, SpreadLegType.Future, quoteDate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FutureInstrumentQuote] called");
        }
    }
}
