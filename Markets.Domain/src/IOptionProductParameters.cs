/*
 * Option model settings for a whole product: the delta, contract interpolation and volatility
 * differential methods, six spline offsets numbered zero to five, and the delta increment. They
 * also hold the smile, pivot and breakpoint styles, the model type, the base and option codes, and
 * flags for logarithmic adjustment and trading days.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IOptionProductParameters
	{
		DeltaMethodType DeltaMethodType { get; }
		ContractInterpolationMethodType ContractInterpolationMethodType { get; }
		VolatilityDifferentialMethodType VolatilityDifferentialMethodType { get; }
		IDecimal SplineOffset0 { get; }
		IDecimal SplineOffset1 { get; }
		IDecimal SplineOffset2 { get; }
		IDecimal SplineOffset3 { get; }
		IDecimal SplineOffset4 { get; }
		IDecimal SplineOffset5 { get; }
		IDecimal DeltaIncrement { get; }
		bool LogarithmicAdjustment { get; }
		SmileType VolatilitySmile { get; }
		PivotType PivotType { get; }
		BreakpointStyle BreakPointStyle { get; }
		int ModelType { get; }
		TrimmedAndUppercasedString BaseOptionCode { get; }
		TrimmedAndUppercasedString OptionCode { get; }
		bool UseTradingDays { get; }
	}
}
