/*
 * Wraps an int as an IInteger whose equality is defined through CompareTo, so equality and
 * ordering agree: equal means same value, and null or NotANumberInteger always rank below.
 * Explicit casts convert to and from int, and the division operator yields a plain int.
 */
using System;

namespace Common.Domain
{
  /// <summary>
  /// An IInteger holding a number, compared by value; NotANumberInteger sorts below it and is
  /// never equal to it.
  /// </summary>
  [Serializable()]
  public class NormalInteger : IInteger
  {

    #region constructors

    public NormalInteger(int value)
    {
      itsValue = value;
    }

    #endregion

    #region IInteger Members

    public virtual int Value
    {
      get { return itsValue; }
    }

    public virtual int CompareTo(IInteger other)
    {
      if (object.ReferenceEquals(other, null) || other is NotANumberInteger)
        return 1;
      return itsValue.CompareTo(other.Value);
    }

    public virtual bool Equals(IInteger other)
    {
      // Goes through CompareTo, which returns 1 for NotANumberInteger, so that value is never
      // equal.
      return !object.ReferenceEquals(other, null) && CompareTo(other) == 0;
    }

    #endregion

    #region operators

    public static explicit operator NormalInteger(int value)
    {
      return new NormalInteger(value);
    }

    public static explicit operator int(NormalInteger value)
    {
      // A null argument throws NullReferenceException here, since Value is read directly.
      return value.Value;
    }

    /// <summary>
    /// Integer division of the two values.
    /// </summary>
    public static int operator /(NormalInteger dividend, NormalInteger divisor)
    {
      // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A zero divisor
      // throws DivideByZeroException.
      return dividend.Value / divisor.Value;
    }

    #endregion

    #region Equals & GetHashCode & ToString

    public override bool Equals(object obj)
    {
      // Non-IInteger objects become null through the as-cast and so compare unequal.
      return Equals(obj as IInteger);
    }

    public override int GetHashCode()
    {
      return itsValue.GetHashCode();
    }

    public override string ToString()
    {
      return itsValue.ToString();
    }

    #endregion

    #region private data

    private int itsValue;

    #endregion
  }
}
