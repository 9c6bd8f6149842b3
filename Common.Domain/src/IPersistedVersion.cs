/*
 * Persisted version held as an untyped object value.
 */
namespace Common.Domain
{
    public interface IPersistedVersion
    {
        object Value { get; }
    }
}
