/*
 * Lazily created shared factory that returns a CME time bracket only when the venue code equals
 * "CME" and null for every other venue, so callers must handle null.
 */
using Common.Framework;

namespace Markets.Domain
{
  public class TimeBracketFactory
  {
    #region Private Fields
    private static TimeBracketFactory theInstance;
    #endregion

    #region Public Properties
    public static TimeBracketFactory Instance
    {
      get
      {
        if (ReferenceEquals(theInstance, null)) theInstance = new TimeBracketFactory();
        return theInstance;
      }
    }
    #endregion

    #region Public Methods
    public ITimeBracket Create(TimeOfDay timeOfDay, IVenue venue)
    {
      // object.Equals compares exactly, so "cme" falls through to null; a null venue throws before
      // any comparison.
      if (Equals(venue.Code.Value, "CME"))
        return new CMETimeBracket(timeOfDay, venue);

      return null;
    }
    #endregion
  }
}
