/*
 * Holds one instrument together with its collection of underlying instruments. Both are checked
 * for null before anything is stored, then exposed through read-only properties; the collection is
 * kept by reference, so later changes to it show through Underlyers. Trace and debug logging run
 * only when those log levels are enabled.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Markets.Domain
{
  /// <summary>
  /// Groups an IInstrument with its underlying IInstruments.
  /// 
  /// Usually used for spread instruments.
  /// </summary>
  [Serializable]
  public class InstrumentAndUnderlyers
  {
    #region Private Fields
    private static ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentAndUnderlyers));
    private IInstrument itsInstrument;
    private InstrumentCollection itsUnderlyers;
    #endregion

    #region Constructors
    public InstrumentAndUnderlyers(IInstrument instrument, InstrumentCollection underlyers)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[InstrumentAndUnderlyers] called");
      // ValidateArguments is virtual and called from the constructor, so an override runs before
      // this object's fields are set; it also runs before the debug log so that log never formats
      // a null collection.
      ValidateArguments(instrument, underlyers);
      if (theLog.IsDebugEnabled) theLog.DebugFormat("[InstrumentAndUnderlyers] passed instrument of {0} and underlyers of {1}", instrument, CollectionHelper.GetStringFromItemsInEnumerable(underlyers, ',', true));
      itsInstrument = instrument;
      itsUnderlyers = underlyers;
    }
    #endregion

    #region Public Properties
    public virtual IInstrument Instrument
    {
      get { return itsInstrument; }
    }

    public virtual InstrumentCollection Underlyers
    {
      get { return itsUnderlyers; }
    }
    #endregion

    #region Public Methods
    public override string ToString()
    {
      // Reads Underlyers through the virtual property, so a subclass overriding it changes this
      // text.
      return string.Format("Instrument: {0}, Underlyers: {1}", itsInstrument, CollectionHelper.GetStringFromItemsInEnumerable(Underlyers, ',', true));
    }
    #endregion

    #region Protected Methods
    protected virtual void ValidateArguments(IInstrument instrument, InstrumentCollection underlyers)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[ValidateArguments] called");
      if (ReferenceEquals(instrument, null)) throw new ArgumentNullException("instrument");
      if (ReferenceEquals(underlyers, null)) throw new ArgumentNullException("underlyers");
    }
    #endregion
  }
}
