using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Formats an <see cref="InstrumentStrike"/> object.
    /// </summary>
    [Serializable]
    public class InstrumentStrikeFormatter
    {
        private static ILog theLog =
            new LoggerManager().GetLogger(typeof (InstrumentStrikeFormatter));

        /// <summary>
        /// Provides a formatted <see cref="string"/> version of <paramref name="instrumentStrike"/>
        /// using <paramref name="strikeFactory"/>.
        /// </summary>
        /// <param name="instrumentStrike"><see cref="InstrumentStrike"/> to be formatted.</param>
        /// <param name="legType">Type of leg, e.g. LC or SP.</param>
        /// <param name="strikeFactory"><see cref="IPriceDisplayFactory"/> implementation.</param>
        /// <returns>Formatted <see cref="string"/>.</returns>
        public virtual string ToString(InstrumentStrike instrumentStrike, SpreadLegType legType,
            IPriceDisplayFactory strikeFactory)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[ToString] passed instrumentStrike: {0}; legType: {1}",
                    instrumentStrike, legType);
            }

            // The strike is shown only for option instruments. Other types get an
            // EmptyPriceDisplay, which leaves two adjacent spaces in the format string.
            IPriceDisplay strikeDisplay = OptionSecurityType.Instance.Equals
                (instrumentStrike.Instrument.SecurityType)
                ? strikeFactory.Create
                (RawDecimalFactory.Instance.Create(instrumentStrike.Strike.Value), 
                instrumentStrike.Instrument.Product.Code) : new EmptyPriceDisplay();
            string instrumentDisplay = string.Format("{0} {1} {2}",
                instrumentStrike.Instrument.ProductCodeAndContractCode, strikeDisplay,
                new SpreadLegTypeFactory().ToShortString(legType));

            // This collapses the double space left by an empty strike, for example "ESZ5  LC" to
            // "ESZ5 LC". Only one pass is made, so longer runs of spaces are only partly reduced.
            return instrumentDisplay.Replace("  ", " ");
        }
    }
}
