/*
 * Model type whose Value returns another IModelType rather than a primitive.
 */
namespace Common.Domain
{
    public interface IModelType
    {
        IModelType Value { get; }
    }
}
