/*
 * Integer that must be zero or greater. The constructor and the explicit cast throw
 * ArgumentOutOfRangeException for negatives, so unlike PositiveInteger it accepts 0.
 */
using System;

namespace Common.Domain
{
  /// <summary>
  /// A NormalInteger that must be zero or greater.
  /// </summary>
  [Serializable()]
  public class ZeroOrGreaterInteger : NormalInteger
  {

    #region constructors

    public ZeroOrGreaterInteger(int value) : base(value)
    {
      if (value < 0)
        throw new ArgumentOutOfRangeException("value", "Must be zero or greater.");
    }

    #endregion

    #region operators

    public static explicit operator ZeroOrGreaterInteger(int value)
    {
      // For example, (ZeroOrGreaterInteger)-1 throws, while (ZeroOrGreaterInteger)0 succeeds.
      return new ZeroOrGreaterInteger(value);
    }

    #endregion
  }
}
