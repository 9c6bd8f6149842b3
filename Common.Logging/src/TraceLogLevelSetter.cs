namespace Common.Logging
{
  using global::log4net.Core;

  /// <summary>
  /// Sets the log level to <see cref="global::log4net.Core.Level.Trace"/>.
  /// </summary>
  public class TraceLogLevelSetter : BaseLogLevelSetter
  {
    /// <summary>
    /// Gets a <see cref="Level.Trace"/>.
    /// </summary>
    /// <returns>The <see cref="Level.Trace"/> log level.</returns>
    public override Level Level
    {
      // The level applied when Set is called. Set changes the threshold and every existing logger
      // to it.
      get { return Level.Trace; }
    }
  }
}
