using System;
using Common.Domain;

namespace Markets.Domain
{
    /// <summary>
    ///  Class NullPricingStrategy provides a dummy implementation of IPricingStrategy.
    ///  NullPricingStrategy simply returns zero for all method calls.
    /// </summary>
    [Serializable]
    public class NullPricingStrategy : IPricingStrategy
    {
        /// <summary>
        /// get the spread value
        /// </summary>
        /// <param name="spread">spread to be priced</param>
        /// <returns>zero</returns>
        public virtual IMoney GetPrice(ISpread spread)
        {
            // A fresh zero Money is returned on each call; the spread is never read and may be
            // null.
            return new Money(0m);
        }


        /// <summary>
        /// get the spread value
        /// </summary>
        /// <param name="spread">spread to be priced</param>
        /// <returns>zero</returns>
        public virtual IMoney GetTheoreticalPrice(ISpread spread)
        {
            return new Money(0m);
        }

        /// <summary>
        /// Get the implied volatility for this InstrumentQuote
        /// </summary>
        public double GetVolatility(ISpread spread)
        {
            // Volatility, vega, OEV and theta all return 0, so results computed from them come out
            // as zero rather than failing.
            return 0;
        }

        /// <summary>
        /// Get the vega for this InstrumentQuote
        /// </summary>
        public double GetVega(ISpread spread)
        {
            return 0;
        }

        /// <summary>
        /// Get the OEV for this InstrumentQuote
        /// </summary>
        public double GetOEV(ISpread spread)
        {
            return 0;
        }

        /// <summary>
        /// Get the theta for this InstrumentQuote
        /// </summary>
        public double GetTheta(ISpread spread)
        {
            return 0;
        }
        /// <summary>
        /// Get the settlement price for this InstrumentQuote
        /// </summary>
        public IMoney GetSettlementPrice(ISpread spread)
        {
            // The settlement price is also zero, which callers cannot tell apart from a real zero
            // price.
            return new Money(0m);
        }
    }
}
