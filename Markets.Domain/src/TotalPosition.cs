/*
 * Pairs a collection of option position fragments with a collection of futures position fragments.
 * Both must be non-null, though either may be empty, and they are held by reference and exposed
 * read-only, so changes made through the collections themselves show up here.
 */
using System;

namespace Markets.Domain
{
  public class TotalPosition
  {
    #region Private Fields
    private OptionPositionFragmentCollection itsOptionPositionCollection;
    private FuturePositionFragmentCollection itsFuturePositionCollection;
    #endregion

    #region Constructors
    public TotalPosition(OptionPositionFragmentCollection optionPositionCollection, FuturePositionFragmentCollection futurePositionCollection)
    {
      // Each missing collection is reported separately by its parameter name.
      if (ReferenceEquals(optionPositionCollection, null)) throw new ArgumentNullException("optionPositionCollection");
      if (ReferenceEquals(futurePositionCollection, null)) throw new ArgumentNullException("futurePositionCollection");
      itsOptionPositionCollection = optionPositionCollection;
      itsFuturePositionCollection = futurePositionCollection;
    }
    #endregion

    #region Public Properties
    public virtual OptionPositionFragmentCollection OptionPositionCollection
    {
      get { return itsOptionPositionCollection; }
    }

    public virtual FuturePositionFragmentCollection FuturePositionCollection
    {
      get { return itsFuturePositionCollection; }
    }
    #endregion
  }

}
