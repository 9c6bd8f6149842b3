/*
 * A fixed pair of two values whose equality and hash code are built from both parts, with null
 * parts treated as equal to each other. Equals(IPair) compares First and Second with
 * object.Equals, so any IPair with matching values counts as equal.
 */
using System;
using Common.Logging;

namespace Common.Framework {
  [Serializable]
  public class Pair<T,U>  : IPair<T,U>,IEquatable<IPair<T,U>> {
    #region Constructor
    public Pair(T first, U second) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[Pair] called");
      itsFirst = first;
      itsSecond = second;
    }
    #endregion Constructor

    #region IEquatable<IPair<T,U>>
    public bool Equals(IPair<T,U> other) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[Equals] called");
      if( ReferenceEquals(other, null) ) return false;
      return Equals(other.First, First) && Equals(other.Second, Second);
    }
    #endregion IEquatable<IPair<T,U>>

    #region Overrides of Object
    public override bool Equals(object other) {
      // Anything that is not a Pair<T,U>, including other IPair implementations, casts to null
      // here and so compares false.
      return Equals(other as Pair<T, U>);
    }

    public override int GetHashCode() {
      unchecked {
        int firstHash = ReferenceEquals(itsFirst, null) ? 0 : itsFirst.GetHashCode();
        int secondHash = ReferenceEquals(itsSecond, null) ? 0 : itsSecond.GetHashCode();
        // Multiplying the first hash by 397 before the XOR makes (a,b) and (b,a) hash differently
        // in general. Unchecked lets the product wrap on overflow, and null parts hash as 0.
        return ((firstHash * 397) ^ secondHash);
      }
    }
    /// <summary>
    /// A null part prints as empty text, so a pair of 1 and null gives "First: 1; Second: ".
    /// </summary>
    public override string ToString() {
      string firstAsString = string.Empty;
      if( !ReferenceEquals(itsFirst, null) ) {
        firstAsString = itsFirst.ToString();
      }
      string secondAsString = string.Empty;
      if( !ReferenceEquals(itsSecond, null) ) {
        secondAsString = itsSecond.ToString();
      }
      return "First: " + firstAsString + "; Second: " + secondAsString;
    }
    #endregion Overrides of Object

    public virtual T First {
      get {
        return itsFirst;
      }
    }
    public virtual U Second {
      get {
        return itsSecond;
      }
    }

    T itsFirst;
    U itsSecond;
    private static ILog theLog = new LoggerManager().GetLogger(typeof(Pair<T,U>));
  }
}
