namespace Common.Logging
{
  using System;
  using System.Collections;
  using System.Diagnostics;
  using System.Text;

  /// <summary>
  /// Utility class that can be used to handle generic logging tasks.
  /// </summary>
  public class LoggingHelper
  {
    /// <summary>
    /// A static logger from the configured manager. It is the default log for the
    /// parameterless stack logging method.
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(LoggingHelper));

    /// <summary>
    /// Gets the current call stack at the time this is called.
    /// </summary>
    /// <returns>A <see cref="String"/> containing the current call stack.</returns>
    public static string GetCallStack()
    {
      try
      {
        StringBuilder result = new StringBuilder();

        // Passing true asks for file and line data. This needs symbol files, and frames without
        // them report an unknown file.
        StackTrace trace = new StackTrace(true);
        StackFrame[] frames = trace.GetFrames();

        // GetFrames can return null, and this gives an empty string in that case.
        if(ReferenceEquals(frames, null)) return string.Empty;

        foreach(StackFrame frame in frames)
          result.Append(frame.ToString());

        return result.ToString();
      }
      catch(Exception)
      {
        // Failures are logged at debug level only, and the caller gets an empty string.
        theLog.Debug("An error occurred while getting the stack trace");
      }

      return string.Empty;
    }

    /// <summary>
    /// Logs the stack trace of only application stack frames.
    /// </summary>
    public static void LogApplicationCallStack(ILog log)
    {
      // This checks the log passed in, so the passed log's level decides whether anything is
      // written.
      if(!log.IsDebugEnabled)
        return;

      try
      {
        StackTrace trace = new StackTrace(true);
        StackFrame[] frames = trace.GetFrames();

        if(ReferenceEquals(frames, null)) return;

        log.Debug("**STACKTRACE START**");

        StringBuilder builder = new StringBuilder();
        foreach(StackFrame frame in frames)
        {
          string frameString = frame.ToString();
          // Drops frames without symbol data. The check expects the "\r\n" line ending that
          // frame.ToString gives.
          if(!frameString.EndsWith("<filename unknown>:0:0\r\n"))
            builder.Append(frameString);
        }
        // A Hashtable indexer returns null for a missing key rather than throwing.
        object key = itsDictionary[builder.ToString()];
        if(ReferenceEquals(key, null))
        {
          // The first time a stack is seen it is logged in full with a new id. Later repeats log
          // only that id. The table is never cleared, so it grows with each distinct stack.
          key = Guid.NewGuid().ToString();
          itsDictionary[builder.ToString()] = key;
          key = builder.ToString() + key;
        }

        log.Debug(key + "**STACKTRACE END**");
      }
      catch(Exception)
      {
        log.Debug("An error occurred while logging the stack trace");
      }
    }

    /// <summary>
    /// Gets the current call stack at the time this is called.
    /// </summary>
    /// <returns>A <see cref="String"/> containing the current call stack.</returns>
    public static string GetApplicationCallStack()
    {
      StackTrace trace = new StackTrace(true);
      StackFrame[] frames = trace.GetFrames();

      if(ReferenceEquals(frames, null)) return string.Empty;

      StringBuilder result = new StringBuilder();
      foreach(StackFrame frame in frames)
      {
        string frameString = frame.ToString();
        // The same filter as LogApplicationCallStack. This method has no try/catch, so exceptions
        // reach the caller.
        if(!frameString.EndsWith("<filename unknown>:0:0\r\n"))
          result.Append(frameString);
      }

      return result.ToString();
    }

    /// <summary>
    /// Logs the current stack trace.
    /// </summary>
    /// <remarks>
    /// Only logs to a logger if DEBUG is enabled.
    /// </remarks>
    public static void LogCallStack()
    {
      LogCallStack(theLog);
    }

    /// <summary>
    /// Logs the stack trace.
    /// </summary>
    public static void LogCallStack(ILog log)
    {
      // This also gates on the log argument.
      if(!log.IsDebugEnabled)
        return;

      try
      {
        StackTrace trace = new StackTrace(true);
        StackFrame[] frames = trace.GetFrames();

        if(ReferenceEquals(frames, null)) return;

        log.Debug("**********STACKTRACE START**********");
        foreach(StackFrame frame in frames)
          log.Debug(frame.ToString().Replace(Environment.NewLine, string.Empty));
        log.Debug("**********STACKTRACE END**********");
      }
      catch(Exception)
      {
        log.Debug("An error occurred while logging the stack trace");
      }
    }

    /// <summary>
    /// Logs the unique environment variables.
    /// </summary>
    public static void LogEnvironment()
    {
      try
      {
        theLog.Info("[LogEnvironment] called and about to log environment properties:");
        theLog.InfoFormat("Current Directory: {0}", Environment.CurrentDirectory);
        // Uses the DNS host name, with the machine name as a fallback if that fails.
        theLog.InfoFormat("Machine Name: {0}", HostName.GetName());
        theLog.InfoFormat("OS Version: {0}", Environment.OSVersion);
        theLog.InfoFormat("Processor Count: {0}", Environment.ProcessorCount);
        theLog.InfoFormat("System Directory: {0}", Environment.SystemDirectory);
        theLog.InfoFormat("User Domain Name: {0}", Environment.UserDomainName);
        theLog.InfoFormat("User Name: {0}", Environment.UserName);
        theLog.InfoFormat("CLR Version: {0}", Environment.Version);
        theLog.InfoFormat("Current Process Working Set: {0}", Environment.WorkingSet);
      }
      catch(Exception ex)
      {
        // One failing property stops the rest from being logged, but the error never reaches the
        // caller.
        theLog.Error("[LogEnvironment] experienced an error but caught it.  This error does not affect the application.", ex);
      }
    }

    //*******************************
    private static IDictionary itsDictionary = Hashtable.Synchronized(new Hashtable());

    /// <summary>
    /// Logs the given <see cref="IEnumerable"/>.
    /// </summary>
    /// <param name="log">The log to use to log the enumerable.</param>
    /// <param name="enumerable">The enumerable to log.</param>
    public static void LogEnumerable(ILog log, IEnumerable enumerable)
    {
      try
      {
        // A null enumerable logs nothing. Null items are written as "<null>".
        if(ReferenceEquals(enumerable, null)) return;

        foreach(object o in enumerable)
          log.Debug(!ReferenceEquals(o, null) ? o : "<null>");
      }
      catch(Exception ex)
      {
        theLog.Error("[LogEnumerable] experienced an error but caught it. This error does not affect the application", ex);
      }
    }
  }
}
