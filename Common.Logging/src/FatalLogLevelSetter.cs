namespace Common.Logging
{
  using global::log4net.Core;

  /// <summary>
  /// Sets the log level to <see cref="global::log4net.Core.Level.Fatal"/>.
  /// </summary>
  public class FatalLogLevelSetter : BaseLogLevelSetter
  {
    /// <summary>
    /// Gets a <see cref="Level.Fatal"/>.
    /// </summary>
    /// <returns>The <see cref="Level.Fatal"/> log level.</returns>
    public override Level Level
    {
      // The level applied when Set is called. Set changes the threshold and every existing logger
      // to it.
      get { return Level.Fatal; }
    }
  }
}
