/*
 * Two contract interpolation choices: Default is 0 and the volatility option is explicitly 2.
 */
namespace Common.Domain
{
    public enum ContractInterpolationMethodType
    {
        Default,
        LinearInterpolationOfVolatility = 2
    }
}
