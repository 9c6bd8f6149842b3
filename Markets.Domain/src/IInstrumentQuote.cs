/*
 * A quote for an instrument on a date, with its price, its strike and the kind of spread leg.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IInstrumentQuote
	{
		IInstrument Instrument { get; }
		SpreadLegType LegType { get; }
		IDateTime Date { get; }
		IDecimal Price { get; }
		IDecimal Strike { get; }
	}
}
