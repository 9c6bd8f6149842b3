/*
 * Strategy that computes a spread's delta and gamma, the first and second price sensitivities, as
 * doubles.
 */
namespace Markets.Domain
{
	public interface IDeltaStrategy
	{
		double GetDelta(ISpread spread);
		double GetGamma(ISpread spread);
	}
}
