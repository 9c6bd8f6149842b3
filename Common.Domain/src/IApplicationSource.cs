/*
 * Wraps an ApplicationSourceType value that identifies an application source.
 */
namespace Common.Domain
{
    public interface IApplicationSource
    {
        ApplicationSourceType Value { get; }
    }
}
