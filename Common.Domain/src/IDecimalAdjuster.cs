/*
 * Turns one decimal into an adjusted decimal through a single Adjust method.
 */
namespace Common.Domain
{
    public interface IDecimalAdjuster
    {
        decimal Adjust(decimal valueToAdjust);
    }
}
