/*
 * Prices a spread as money at market, theoretical and settlement values, and returns its vega,
 * theta, OEV and volatility as doubles.
 */
using Common.Domain;

namespace Markets.Domain
{
	public interface IPricingStrategy
	{
		IMoney GetPrice(ISpread spread);
		IMoney GetTheoreticalPrice(ISpread spread);
		IMoney GetSettlementPrice(ISpread spread);
		double GetVega(ISpread spread);
		double GetOEV(ISpread spread);
		double GetTheta(ISpread spread);
		double GetVolatility(ISpread spread);
	}
}
