/*
 * Wraps a double and renders it as an invariant-culture string.
 */
namespace Common.Domain
{
    public interface IDouble
    {
        double Value { get; }
        string ToStringInvariantCulture();
    }
}
