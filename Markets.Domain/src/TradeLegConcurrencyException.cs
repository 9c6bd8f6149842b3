/*
 * Concurrency exception for a trade leg whose update or delete used a stale version or targeted a
 * missing trade. The message is built from the leg while the base is being constructed, and the
 * leg itself is written and read back under the key "itsTradeLeg" so it survives serialization.
 */
using System;
using System.Runtime.Serialization;
using Common.Exception;

namespace Markets.Domain
{
  [Serializable]
  public class TradeLegConcurrencyException : CustomConcurrencyException
  {
    private ITradeLeg itsTradeLeg;

    /// <summary>
    /// Base-constructor arguments are evaluated first, so GetErrorMessage reads leg.Version before
    /// the null check below runs.
    /// </summary>
    public TradeLegConcurrencyException(ITradeLeg leg) : base(GetErrorMessage(leg))
    {
      if (ReferenceEquals(leg, null)) throw new ArgumentNullException("leg");
      itsTradeLeg = leg;
    }

    public TradeLegConcurrencyException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // The as cast leaves TradeLeg null if the stored value is not an ITradeLeg.
      itsTradeLeg = info.GetValue("itsTradeLeg", typeof(ITradeLeg)) as ITradeLeg;
    }

    public virtual ITradeLeg TradeLeg
    {
      get { return itsTradeLeg; }
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("itsTradeLeg", TradeLeg, typeof (ITradeLeg));
    }

    protected static string GetErrorMessage(ITradeLeg leg)
    {
      // The version ID appears in the text only when both Version and its OriginalVersion are
      // non-null; otherwise the same advice is given without it.
      return !ReferenceEquals(leg.Version, null) && !ReferenceEquals(leg.Version.OriginalVersion, null) ?
                     "The update/delete failed because the trade did not contain the latest version ID or because the trade does not exist. " +
                     "The version ID used to update/delete (" + leg.Version.OriginalVersion + ") is different than the current version ID but it must be the same. " +
                     "Retrieve the latest trade information before attempting to update or delete." :
                     "The update/delete failed because the trade did not contain the latest version ID or because the trade does not exist. " +
                     "The version ID used to update/delete is different than the current version ID but it must be the same. " +
                     "Retrieve the latest trade information before attempting to update or delete.";
    }
  }
}
