/*
 * Wraps a bool behind IBoolean so that instances compare by the stored value rather than by
 * reference. Equals(object) routes through Equals(IBoolean), and hash code and text both come from
 * Value.
 */
using System;

namespace Common.Domain
{

  /// <summary>
  /// Normal boolean. Singleton pattern not used in order
  /// to avoid confusion on what must be passed as arguments
  /// to interface IBoolean methods.
  /// </summary>
  public class NormalBoolean : IBoolean
  {

    #region constructors

    public NormalBoolean(bool value = false)
    {
      itsValue = value;
    }

    #endregion

    #region public methods


    #region public properties
		
    public virtual bool Value 
    {
      get 
      {
        return itsValue;
      }
    }

    #endregion

    #endregion

    #region private data
    private bool itsValue;
    #endregion

    #region IEquatable<IBoolean> Members

    public bool Equals(IBoolean other)
    {
      if (object.ReferenceEquals(null, other))
        return false;
      // Compares against other.Value, so any IBoolean implementation holding the same bool counts
      // as equal; a null argument gives false.
      return itsValue.Equals(other.Value);
    }

    #endregion

    #region Equals & GetHashCode & ToString

    public override bool Equals(object obj)
    {
      return Equals(obj as IBoolean);
    }

    /// <summary>
    /// Equal instances share the same bool, so their hash codes match.
    /// </summary>
    public override int GetHashCode()
    {
      return Value.GetHashCode();
    }

    public override string ToString()
    {
      return Value.ToString();
    }

    #endregion
  }
}
