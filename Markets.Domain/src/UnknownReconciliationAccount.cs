/*
 * Reconciliation account whose description is always one static NullString shared by every
 * instance.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
  [Serializable]
  public class UnknownReconciliationAccount : ReconciliationAccountBase
  {
    #region Private Fields
    private static IString theDescription = new NullString();
    #endregion

    #region Public Properties
    public override IString Description
    {
      get { return theDescription; }
    }
    #endregion
  }
}
