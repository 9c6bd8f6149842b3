/*
 * Option model inputs for each contract: the instrument, the underlying price, rates and dividend
 * yield, the volatility shape values, and the lettered parameters A to H. Each of the three
 * methods returns an IOptionContractParameters. They adjust the interest rate, copy the volatility
 * into a destination set, or produce a difference against another set.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IOptionContractParameters
	{
		IInstrument Instrument { get; }//1 per volatility row
		IDouble UnderlyingPrice { get; }
		IDouble BreakPointScaleFactor { get; }
		IDouble PivotValue { get; }

		IDouble ParameterH { get; }
		IDouble ParameterA { get; }
		IDouble ParameterB { get; }
		IDouble ParameterC { get; }
		IDouble ParameterD { get; }
		IDouble ParameterE { get; }
		IDouble ParameterF { get; }
		IDouble ParameterG { get; }
		IDouble DividendYield { get; }
		IDouble InterestRate { get; }
		IDouble Volatility { get; }
		IDouble VolatilitySlope { get; }
		IDouble VolatilityOffsetToBase { get; }
		IDouble VolatilityInfinity { get; }
		IDouble SkewSlope { get; }
		IDouble VolatilityDecay { get; }
		IDouble VolatilityAdjustment { get; }

		IOptionContractParameters AdjustInterestRate(IDouble value);

		IOptionContractParameters CopyVolatilityTo(IOptionContractParameters destination);
		IOptionContractParameters Diff(IOptionContractParameters compareTarget);
	}
}
