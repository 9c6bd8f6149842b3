/*
 * Marker State for "off". Every OffState, including subclasses, is equal to every other one, and
 * all of them share one constant hash.
 */
namespace Common.Framework
{
    public class OffState : State
    {
      #region HashCode Builder / Equals

      public override bool Equals(object obj)
      {
        return obj is OffState;
      }

      public virtual bool Equals(OffState offState)
      {
        if (ReferenceEquals(offState, null)) return false;
        return true;
      }

      public override int GetHashCode()
      {
        return "OffState".GetHashCode();
      }
      #endregion
    }
}
