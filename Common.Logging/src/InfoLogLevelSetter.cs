namespace Common.Logging
{
  using global::log4net.Core;

  /// <summary>
  /// Sets the log level to <see cref="global::log4net.Core.Level.Info"/>.
  /// </summary>
  public class InfoLogLevelSetter : BaseLogLevelSetter
  {
    /// <summary>
    /// Gets a <see cref="Level.Info"/>.
    /// </summary>
    /// <returns>The <see cref="Level.Info"/> log level.</returns>
    public override Level Level
    {
      // The level applied when Set is called. Set changes the threshold and every existing logger
      // to it.
      get { return Level.Info; }
    }
  }
}
