/*
 * Associates an IUID identifier with a wrapped source object of type T.
 */
using Common.Framework;


namespace Common.Domain
{
    public interface IIdentifiableObject<T>
    {
        IUID ID { get; }
        T SourceObject { get; }
    }
}
