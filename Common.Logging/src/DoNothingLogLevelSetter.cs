namespace Common.Logging
{
  /// <summary>
  /// Provides no-op implementations for setting log levels.
  /// </summary>
  public class DoNothingLogLevelSetter : ILogLevelSetter
  {
    /// <summary>
    /// Resets the level - in this case, it does nothing.
    /// </summary>
    public void Reset()
    {
    }

    /// <summary>
    /// Sets the level - in this case, it does nothing.
    /// </summary>
    public void Set()
    {
    }
  }
}
