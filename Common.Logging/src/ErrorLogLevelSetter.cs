namespace Common.Logging
{
  using global::log4net.Core;

  /// <summary>
  /// Sets the log level to <see cref="global::log4net.Core.Level.Error"/>.
  /// </summary>
  public class ErrorLogLevelSetter : BaseLogLevelSetter
  {
    /// <summary>
    /// Gets a <see cref="Level.Error"/>.
    /// </summary>
    /// <returns>The <see cref="Level.Error"/> log level.</returns>
    public override Level Level
    {
      // The level applied when Set is called. Set changes the threshold and every existing logger
      // to it.
      get { return Level.Error; }
    }
  }
}
