/*
 * Names two breakpoint styles: absolute distance or standard deviation.
 */
namespace Common.Domain
{
    public enum BreakpointStyle
    {
        AbsoluteDistance,
        StandardDeviation
    };
}
