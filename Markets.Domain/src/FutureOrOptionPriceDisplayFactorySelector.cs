/*
 * Chooses between a futures and an options price display factory, either from an instrument's
 * security type or from a spread leg type. The two overloads fall back to opposite factories when
 * the input matches neither check.
 */
using System;
using Common.Logging;

namespace Markets.Domain
{
	public class FutureOrOptionPriceDisplayFactorySelector
	{
		public static IPriceDisplayFactory Select(IInstrument instrument, IPriceDisplayFactory futuresFactory, IPriceDisplayFactory optionsFactory)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Select] called");

			// Any security type other than the option singleton gets the futures factory.
			if (OptionSecurityType.Instance.Equals(instrument.SecurityType)) return optionsFactory;
			return futuresFactory;
		}

		public static IPriceDisplayFactory Select(SpreadLegType legType, IPriceDisplayFactory futuresFactory, IPriceDisplayFactory optionsFactory)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Select] called");

			// Here the fallback flips: Call, Put and any other non-Future leg get the options
			// factory.
			if (legType.Equals(SpreadLegType.Future)) return futuresFactory;
			return optionsFactory;
		}

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof (FutureOrOptionPriceDisplayFactorySelector));

		#endregion
	}
}
