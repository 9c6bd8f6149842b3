/*
 * Wraps an int with typed equality and ordering.
 */
using System;


namespace Common.Domain
{
    public interface IInteger : IEquatable<IInteger>, IComparable<IInteger>
    {
        int Value { get; }
    }
}
