/*
 * Currency identified by a string code, with a string description.
 */
namespace Common.Domain
{
    public interface ICurrency
    {
        string Code { get; }
        string Description { get; }
    }
}
