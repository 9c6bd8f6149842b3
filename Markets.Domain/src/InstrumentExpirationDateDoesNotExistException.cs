namespace Markets.Domain
{
  using System;
  using System.Runtime.Serialization;
  using Common.Exception;
  using Common.Logging;

  ///<summary>
  ///  This exception represents an invalid instrument.
  ///</summary>
  [Serializable]
  public class InstrumentExpirationDateDoesNotExistException : DomainException
  {
    /// <summary>
    /// Logger
    /// </summary>
    static private ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentExpirationDateDoesNotExistException));

    #region Constructor

    ///<summary>
    ///  Constructor.
    ///</summary>
    ///<param name="message">
    ///  The message explaining what created the exception.
    ///</param>
    public InstrumentExpirationDateDoesNotExistException(String message) : base(message)
    {
      // This logs only when trace is on. The message itself is kept by the base class.
      if (theLog.IsTraceEnabled)
        theLog.Trace("[InstrumentExpirationDateDoesNotExistException(string message)] called");
    }

    /// <summary>
    ///   Called by serialization.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public InstrumentExpirationDateDoesNotExistException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      if (theLog.IsTraceEnabled)
        theLog.Trace("[InstrumentExpirationDateDoesNotExistException(SerializationInfo info, StreamingContext context)] called");
    }

    #endregion
  }
}
