namespace Common.Logging
{
  using System;
  using System.Collections.Generic;
  using global::log4net;
  using global::log4net.Core;
  using global::log4net.Repository.Hierarchy;

  /// <summary>
  /// A nice base class for all <see cref="log4net"/>-based log level setters.
  /// </summary>
  public abstract class BaseLogLevelSetter : ILogLevelSetter
  {
    /// <summary>
    /// Gets the log4net logging level to set <see cref="log4net"/> to.
    /// </summary>
    /// <value>The log level.</value>
    public abstract Level Level { get; }

    /// <summary>
    /// Resets the log level.
    /// </summary>
    public void Reset()
    {
      // If Set was never called, OriginalLevel is null, and what happens then is up to log4net.
      Set(OriginalLevel);

      // Each logger returns to the level it had before it was first changed.
      foreach(KeyValuePair<Logger, Level> pair in itsOriginalLoggerLevels)
      {
        pair.Key.Level = pair.Value;
      }
    }

    /// <summary>
    /// Sets the log level.
    /// </summary>
    public void Set()
    {
      // The first Set records the repository's current threshold, so Reset returns to the state
      // before any change.
      Set(this.Level);
    }

    /// <summary>
    /// Gets/sets the original log level before setting to trace.
    /// </summary>
    /// <value>The original level that is changed when <see cref="Set()"/> is called.</value>
    protected virtual Level OriginalLevel
    {
      get { return itsOriginalLevel; }
      set { itsOriginalLevel = value; }
    }

    /// <summary>
    /// Provides the level-specific code for setting trace at the given level.
    /// </summary>
    /// <param name="level"></param>
    protected virtual void Set(Level level)
    {
      Hierarchy repository = LogManager.GetRepository() as Hierarchy;
      if(!ReferenceEquals(repository, null))
      {
        // Only the first call captures the level, so repeated Sets do not overwrite the true
        // original with an earlier override.
        if(ReferenceEquals(OriginalLevel, null)) OriginalLevel = repository.Threshold;

        // Only loggers that already exist are changed. Loggers created after this call keep their
        // configured level.
        repository.Threshold = level;

        //**Iterate over all root loggers and set the threshold - note this will change the thresholds of all configured loggers, regardless of whether custom loggers exist within the configuration
        foreach(Logger logger in repository.GetCurrentLoggers())
        {
          if(!itsOriginalLoggerLevels.ContainsKey(logger)) itsOriginalLoggerLevels[logger] = logger.Level;
          logger.Level = level;
        }

        // Lets log4net listeners know the configuration changed at runtime.
        repository.RaiseConfigurationChanged(EventArgs.Empty);
      }
    }

    //*********************************
    private Level itsOriginalLevel;
    protected readonly Dictionary<Logger, Level> itsOriginalLoggerLevels = new Dictionary<Logger, Level>();
  }
}
