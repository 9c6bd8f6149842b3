/*
 * Chooses absolute or ratio as the volatility differential method, with Absolute as 0.
 */
namespace Common.Domain
{
    public enum VolatilityDifferentialMethodType
    {
        Absolute,
        Ratio
    }
}
