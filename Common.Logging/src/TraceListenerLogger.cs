namespace Common.Logging
{
  using System.Diagnostics;

  /// <summary>
  /// Redirects all .NET framework <see cref="System.Diagnostics.TraceListener"/>'s output to the configured logger by externalizing this functionality for all consumers of this library.
  /// </summary>
  public class TraceListenerLogger : TraceListener
  {
    /// <summary>
    /// The logger is created when the type is first used. If this logger's own output is routed
    /// back into Trace, the two could feed each other.
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(TraceListenerLogger));

    /// <summary>
    /// Initializes a new instance of the <see cref="TraceListenerLogger"/> class.
    /// </summary>
    public TraceListenerLogger()
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[TraceListenerLogger] called");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TraceListenerLogger"/> class.
    /// </summary>
    /// <param name="name">Specifies the name of the new instance.</param>
    public TraceListenerLogger(string name)
      : base(name)
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[TraceListenerLogger] called");
      if(theLog.IsDebugEnabled) theLog.DebugFormat("[TraceListenerLogger] {0}", name);
    }

    /// <summary>
    /// Writes the specified message.
    /// </summary>
    /// <param name="message">The specified message.</param>
    public override void Write(string message)
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[Write] called");

      // Write and WriteLine both log at info level, so a Write that builds up part of a line gives
      // a separate log entry per call.
      if(theLog.IsInfoEnabled) theLog.Info(message);
    }

    /// <summary>
    /// Writes the specified message, followed by a newline.
    /// </summary>
    /// <param name="message">The specified message.</param>
    public override void WriteLine(string message)
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[WriteLine] called");

      if(theLog.IsInfoEnabled) theLog.Info(message);
    }
  }
}
