/*
 * Provides one shared marker for a missing integer. It reports int.MinValue as its value, compares
 * below other IInteger values, and is equal only to a NotANumberInteger, with Equals built on
 * CompareTo.
 */
using System;

namespace Common.Domain
{
  /// <summary>
  /// Not a number integer
  /// </summary>
  [Serializable()]
  public class NotANumberInteger : IInteger
  {

    #region constructors

		
    #endregion

    #region public methods
		
    #endregion

    #region public properties
     

		
    #endregion

    #region private data
		
    #endregion

    #region NotANumber singleton

    /// <summary>
    /// Created once by the static initializer when the type is first used.
    /// </summary>
    static NotANumberInteger theInstance = new NotANumberInteger();

    public static NotANumberInteger Instance
    {
      get { return theInstance; }
    }
	
    #endregion

    #region IInteger Members

    public virtual int Value
    {
      get { return int.MinValue; }
    }

    #endregion

    #region IComparable

    /// <summary>
    /// Compare c to this, as CompareTo(IInteger) does: NaN is the least value and equals NaN.
    /// </summary>
    public int CompareTo(object obj)
    {
      return CompareTo(obj as IInteger);
    }

    #endregion

    #region IEquatable<IInteger>

    public virtual int CompareTo(IInteger other)
    {
      if (object.ReferenceEquals(other, null))
        return 1; // because NaN is the least value
      // A plain IInteger holding int.MinValue fails the type test and gets -1; only a
      // NotANumberInteger, whose Value is int.MinValue, reaches 0.
      if ((other.Value == int.MinValue || other.Value == int.MaxValue) && !object.ReferenceEquals(other as NotANumberInteger, null))
        return 0; // NaN equals NaN
      return -1; // NaN is not a number, the minimum one !
    }

    public virtual bool Equals(IInteger other)
    {
      // A null argument makes CompareTo return 1, so Equals gives false.
      return CompareTo(other) == 0;
    }

    #endregion

    #region Equals & GetHashCode & ToString

    public override bool Equals(object obj)
    {
      return Equals(obj as IInteger);
    }

    public override int GetHashCode()
    {
      // A constant is consistent with Equals, since only NotANumberInteger instances are equal to
      // each other.
      return 0;
    }

    public override string ToString()
    {
      return "NaN";
    }

    #endregion
  }
}
