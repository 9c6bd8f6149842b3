/*
 * Wraps a long with typed equality and ordering.
 */
using System;

namespace Common.Domain
{
    public interface ILong : IEquatable<ILong>, IComparable<ILong>
    {
        long Value { get; }
    }
}
