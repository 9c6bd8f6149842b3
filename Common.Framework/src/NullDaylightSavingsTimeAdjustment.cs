/*
 * Supplies an adjustment whose daylight-saving start and end are the same fixed change object,
 * shared through the static Instance. Callers therefore always receive a non-null change.
 */
using System;

namespace Common.Framework
{
  [Serializable]
  public class NullDaylightSavingsTimeAdjustment: IDaylightSavingsTimeAdjustment
  {
    #region private data members...
    private static readonly IDaylightSavingsTimeChange theDaylightSavingsTimeChange 
      = new DaylightSavingsTimeChange(1, DayOfWeek.Sunday, DayOccurrenceInMonth.First, new TimeOfDay(), 0);
    private static readonly NullDaylightSavingsTimeAdjustment theInstance = new NullDaylightSavingsTimeAdjustment();
    #endregion

    #region IDaylightSavingsTimeAdjustment members...

    public virtual IDaylightSavingsTimeChange DaylightSavingsTimeChange
    {
      get { return theDaylightSavingsTimeChange; }
    }

    /// <summary>
    /// The class still has a public default constructor; any other instance also returns the same
    /// static change object.
    /// </summary>
    public static NullDaylightSavingsTimeAdjustment Instance
    {
      get { return theInstance; }
    }

    /// <summary>
    /// Returns the same object as DaylightSavingsTimeChange, so start and end are identical.
    /// </summary>
    public virtual IDaylightSavingsTimeChange NonDaylightSavingsTimeChange
    {
      get { return theDaylightSavingsTimeChange; }
    }

    #endregion IDaylightSavingsTimeAdjustment members...
  }
}
