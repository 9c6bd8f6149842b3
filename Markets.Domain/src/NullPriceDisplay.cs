/*
 * Price display for a missing price: both display and raw price are shared not-a-number values,
 * the setter discards what it is given, and the formatting overloads ignore their argument and
 * return the inherited object ToString, the type name. Comparison treats only another not-a-number
 * price as equal.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
  [Serializable]
  public class NullPriceDisplay : IPriceDisplay, IComparable
  {
    #region Private Fields
    private static IDecimalShiftedDecimal theNotANumberDecimal = new DecimalShiftedNotANumberDecimal();
    private static ILog theLog = new LoggerManager().GetLogger(typeof (NullPriceDisplay));
    private static IRawDecimal theNotANumberRawDecimal = new RawNotANumberDecimal();
    #endregion

    #region Constructors
    public NullPriceDisplay()
    {
      if (theLog.IsTraceEnabled) theLog.Trace("[NullPriceDisplay] called");
    }
    #endregion

    #region Public Properties
    public IDecimal DisplayPrice
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[DisplayPrice] called");
        return theNotANumberDecimal;
      }
      set
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[DisplayPrice] called");
      }
    }

    public string ToString(int extraDecimalPlaces)
    {
      return ToString();
    }

    public string ToString(bool ignoreDecimalFormatting)
    {
      return ToString();
    }

    public IRawDecimal RawPrice
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("[RawPrice] called");
        return theNotANumberRawDecimal;
      }
    }
    #endregion

    #region Public Methods
    public virtual int CompareTo(IPriceDisplay display)
    {
      // Never returns -1: a null display or any price other than not-a-number gives 1, and 0 comes
      // only when the other's raw price equals the not-a-number decimal.
      if (ReferenceEquals(display, null) || (!((IEquatable<IDecimal>)theNotANumberDecimal).Equals(display.RawPrice))) return 1;
      return 0;
    }

    int IComparable.CompareTo(object obj)
    {
      // An object that is not an IPriceDisplay becomes null here and so compares as 1.
      return CompareTo(obj as IPriceDisplay);
    }
    #endregion
  }
}
