/*
 * Money amount held as an IDecimal with its currency, comparable non-generically.
 */
namespace Common.Domain
{
    public interface IMoney : System.IComparable
    {
        IDecimal Value { get; }
        ICurrency Currency { get; }
    }
}
