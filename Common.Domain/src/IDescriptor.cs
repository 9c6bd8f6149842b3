/*
 * Two descriptor shapes: one identified by an IUID ID and an IUID Type, and a generic one that
 * carries a typed Value and supports equality.
 */
using System;
using Common.Framework;


namespace Common.Domain
{
    public interface IDescriptor
    {
        IString Description { get; }
        IUID ID { get; }
        IString Name { get; }
        IUID Type { get; }
    }

    public interface IDescriptor<T> : IEquatable<IDescriptor<T>>
    {
        IString Description { get; }
        IString Name { get; }
        T Value { get; }
    }
}
