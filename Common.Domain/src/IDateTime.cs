/*
 * Wraps a DateTime with its UTC offset, and supports ordering, equality and formatted string
 * output.
 */
using System;


namespace Common.Domain
{
    public interface IDateTime : IComparable, IComparable<IDateTime>, IEquatable<IDateTime>
    {
        string ToString();    
        string ToString(string format);
        TimeSpan UtcOffset { get; }
        DateTime Value { get; }
    }
}
