/*
 * Wraps a bool and requires equality comparison between IBoolean instances.
 */
using System;


namespace Common.Domain
{
    public interface IBoolean : IEquatable<IBoolean>
    {
        bool Value { get; }
    }
}
