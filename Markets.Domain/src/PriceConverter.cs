/*
 * Converts a price into a tick count and a tick count into a dollar amount. A zero tick size or
 * zero multiplier returns the input unchanged.
 */
#region Using Directives
using System;
#endregion

namespace Markets.Domain
{
    public class PriceConverter
    {
        #region Public Members

        public decimal ConvertToTicks(decimal price, double minimumPriceFluctuation)
        {
            if (minimumPriceFluctuation == 0)
                return price;
            else
                return price * (decimal)Math.Pow(minimumPriceFluctuation, -1.0);
        }

        public decimal ConvertToDollarsFromTicks(decimal ticks, double priceMultiplier)
        {
            // Three ticks with a multiplier of 12.5 give 37.5.
            if (priceMultiplier == 0)
                return ticks;
            else
                return ticks * (decimal)priceMultiplier;
        }
        #endregion
    }
}
