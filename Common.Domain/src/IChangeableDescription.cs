/*
 * Pairs a context with a description that callers may replace.
 */
namespace Common.Domain
{
    public interface IChangeableDescription
    {
        IContext Context { get; }
        IString Description { get; set; }
    }
}
