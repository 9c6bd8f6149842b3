/*
 * Wraps a decimal with a DecimalOperand, and supports ordering, equality and string output by
 * format string or culture.
 */
using System;
using System.Globalization;


namespace Common.Domain
{
    public interface IDecimal : IComparable, IComparable<IDecimal>, IEquatable<IDecimal>
    {
        decimal Value {get;}
        DecimalOperand Operand { get; }
        string ToString();    
        string ToString(string formatString);
        string ToString(CultureInfo cultureInfo);    
    }
}
