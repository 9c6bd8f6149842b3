/*
 * Wraps a String with ordering, plus Plus overloads that accept an IString or a String and return
 * an IString.
 */
using System;


namespace Common.Domain
{
    public interface IString : IComparable<IString>, IComparable
    {
        String Value { get; }
        String ToString();    
        IString Plus(IString aString);
        IString Plus(String aString);    
    }
}
