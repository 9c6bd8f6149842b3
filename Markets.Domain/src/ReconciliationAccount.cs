/*
 * Reconciliation account identified by a description that NullString.IsNull must not treat as
 * null; the description cannot change after construction, and the getter traces only when tracing
 * is enabled.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
  [Serializable]
  public class ReconciliationAccount : ReconciliationAccountBase
  {
    #region Private Fields
    private static ILog theLog = new LoggerManager().GetLogger(typeof(ReconciliationAccount));
    private IString itsDescription;
    #endregion

    #region Constructors
    public ReconciliationAccount(IString description)
    {
      if (theLog.IsTraceEnabled) theLog.Trace("ReconciliationAccount(IString description) called");
      // Whatever NullString.IsNull accepts as null is refused here with ArgumentException rather
      // than ArgumentNullException.
      if (NullString.IsNull(description)) throw new ArgumentException("description cannot be equivalent to NullString");
      itsDescription = description;
    }
    #endregion

    #region Public Properties
    public override IString Description
    {
      get
      {
        if (theLog.IsTraceEnabled) theLog.Trace("Description getter called");
        return itsDescription;
      }
    }
    #endregion
  }
}
