/*
 * Pairs a raw price with a settable display price, and formats it either with extra decimal places
 * or without decimal formatting.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IPriceDisplay : IComparable
	{
		IRawDecimal RawPrice { get; }
		IDecimal DisplayPrice { get; set; }
		string ToString(int extraDecimalPlaces);
		string ToString(bool ignoreDecimalFormatting);
	}
}
