/*
 * Identifier wrapping an untyped object value, with a string form.
 */
namespace Common.Domain
{
    public interface IUID
    {
        object Value { get; }
        string ToString();
    }
}
