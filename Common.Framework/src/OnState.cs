/*
 * Marker State for "on". Every OnState, including subclasses, equals every other one, and all
 * share a constant hash taken from a fixed string.
 */
namespace Common.Framework
{
   public class OnState : State
    {
      
      #region HashCode Builder / Equals

      public override bool Equals(object obj)
      {
          return obj is OnState;
      }

      public virtual bool Equals(OnState onState)
      {
          if (ReferenceEquals(onState, null)) return false;
          return true;
      }

      public override int GetHashCode()
      {
          return "OnState".GetHashCode();
      }
      #endregion
    }
}
