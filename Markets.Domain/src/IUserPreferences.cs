/*
 * Pricing settings for one product code: units per contract, increments and rounding for options
 * and futures, and the minimum price fluctuation. They also give the decimal shift and decimal
 * places for option, futures and strike prices.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IUserPreferences
	{
		TrimmedAndUppercasedString ProductCode { get; }
		int UnitsPerContract { get; }

		double OptionIncrement { get; }
		double OptionRoundToNearest { get; }
		double FuturesIncrement { get; }
		double FuturesRoundToNearest { get; }
		double MinimumPriceFluctuation { get; }

		int OptionPriceDecimalShift { get; }
		int OptionPriceDecimalPlaces { get; }
		int FuturesPriceDecimalShift { get; }
		int FuturesPriceDecimalPlaces { get; }
		int StrikePriceDecimalShift { get; }
		int StrikePriceDecimalPlaces { get; }
	}
}
