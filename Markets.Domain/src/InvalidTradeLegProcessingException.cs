/*
 * Exception naming the trade leg that could not be processed; the leg is required, and it is
 * written and read back under the key "itsTradeLeg", so GetObjectData and the deserialization
 * constructor must keep that key in step.
 */
using System;
using System.Runtime.Serialization;

namespace Markets.Domain
{
  [Serializable]
	public class InvalidTradeLegProcessingException : Exception
  {
    private ITradeLeg itsTradeLeg;

      public InvalidTradeLegProcessingException(string message, ITradeLeg leg) : base(message)
      {
        if (ReferenceEquals(leg, null)) throw new ArgumentNullException("leg");
        itsTradeLeg = leg;
      }

      public InvalidTradeLegProcessingException(SerializationInfo info, StreamingContext context) : base(info, context)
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
  }
}
