/*
 * Price whose value is an IDecimal.
 */
namespace Common.Domain
{
    public interface IPrice
    {
        IDecimal Value { get; }
    }
}
