/*
 * Wraps a float value and supports non-generic comparison.
 */
using System;

namespace Common.Domain
{
    public interface IFloat : IComparable
    {
        float Value { get; }
    }
}
