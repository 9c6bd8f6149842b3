/*
 * Integer that must be greater than zero. Both the constructor and the explicit int cast throw
 * ArgumentOutOfRangeException for 0 or less.
 */
using System;

namespace Common.Domain
{
  /// <summary>
  /// A NormalInteger that must be greater than zero.
  /// </summary>
  [Serializable()]
  public class PositiveInteger : NormalInteger
  {

    #region constructors

    public PositiveInteger(int value) : base(value)
    {
      if (value <= 0)
        throw new ArgumentOutOfRangeException("value", "Must be greater than zero.");
    }

    #endregion

    #region operators

    public static explicit operator PositiveInteger(int value)
    {
      // For example, (PositiveInteger)0 throws, while (PositiveInteger)5 yields a value of 5.
      return new PositiveInteger(value);
    }

    #endregion
  }
}
