namespace Common.Logging
{
  using System;

  /// <summary>
  /// Used to represent an <see cref="System.Net.Dns.GetHostName"/> value or null.
  /// </summary>
  [Serializable]
  public class HostName
  {
    /// <summary>
    /// Making this static logger runs LoggerManager initialization as soon as the type is first
    /// used.
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(HostName));

    /// <summary>
    /// Initializes a new instance of the <see cref="HostName"/> class.
    /// </summary>
    public HostName()
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[HostName] called");
    }

    /// <summary>
    /// Gets a value for the host name.
    /// </summary>
    /// <returns>A value for the host name.</returns>
    public static string GetName()
    {
      if(theLog.IsTraceEnabled) theLog.Trace("[GetName] called");

      try
      {
        // DNS lookup may throw, for example when networking is unavailable, and the local machine
        // name is used then.
        return System.Net.Dns.GetHostName();
      }
      catch(Exception)
      {
        return Environment.MachineName;
      }
    }
  }
}
