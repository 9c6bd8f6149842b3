/*
 * Context made of a description and a category, both held as IString.
 */
namespace Common.Domain
{
    public interface IContext
    {
        IString Description { get; }
        IString Category { get; }
    }
}
