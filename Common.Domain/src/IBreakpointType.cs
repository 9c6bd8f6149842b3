/*
 * Breakpoint type whose Value returns another IBreakpointType rather than a primitive.
 */
namespace Common.Domain
{
    public interface IBreakpointType
    {
        IBreakpointType Value { get; }
    }
}
