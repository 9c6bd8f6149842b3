/*
 * Wraps System.Version with ordering, equality and a ToString limited to a given component count.
 */
using System;


namespace Common.Domain
{
    public interface IVersion : IComparable, IComparable<IVersion>, IEquatable<IVersion>
    {
        Version Value { get; }
        string ToString();
        string ToString(int componentsToInclude);
    }
}
