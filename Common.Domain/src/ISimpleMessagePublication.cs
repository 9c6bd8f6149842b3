/*
 * Simple publication holding a message and a subject string.
 */
namespace Common.Domain
{
    public interface ISimpleMessagePublication
    {
        string Message { get; }
        string Subject { get; }
    }
}
