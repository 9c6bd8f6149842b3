/*
 * Builds a spread from option quotes by adding a plain option, a hedged option, a synthetic option
 * or a conversion. It raises SpreadCleared so that listeners learn when the spread is cleared.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface ISpreadBuilder
	{
		void AddHedgedOptionToSpread(IInstrumentQuote optionInstrument, IRawDecimal hedgePrice);
		void AddOptionToSpread(IInstrumentQuote optionInstrument);
		void CreateSyntheticOption(IInstrumentQuote optionInstrument);
		void CreateConversion(IInstrumentQuote optionInstrument);

		event EventHandler SpreadCleared;
	}
}
