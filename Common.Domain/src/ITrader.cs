/*
 * Trader identified by a trimmed, uppercased name, with typed equality.
 */
using System;

namespace Common.Domain
{
    public interface ITrader : IEquatable<ITrader>
    {
        TrimmedAndUppercasedStringUID Name { get; }
    }
}
