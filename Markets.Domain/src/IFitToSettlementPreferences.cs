/*
 * Read-only settings for fitting option parameters to settlement prices. They cover regression
 * orders, how many contracts to fit, which months to skip or fit, and whether volatilities and
 * spline parameters are interpolated.
 */
namespace Markets.Domain
{
	public interface IFitToSettlementPreferences
	{
		int MaxRegressionOrder { get; }
		int MaximumContractsToFit { get; }
		int OptionExpirationCutoffInMonthsForSkipMethod { get; }
		bool InterpolateVolatilities { get; }
		bool InterpolateSplineParameters { get; }
		bool SkipSerialMonths { get; }
		OptionParameterInterpolationMethods OptionParameterInterpolationMethod { get; }
		OptionParameterFitMonthMethods OptionParameterFitMonths { get; }
		int RegressionOrder { get; }
	}
}
