namespace Common.Logging
{
  using global::log4net;
  using global::log4net.Core;
  using global::log4net.Repository;
  using global::log4net.Repository.Hierarchy;

  /// <summary>
  /// Sets a given log level for specific types.
  /// </summary>
  public class TypeSpecificLogLevelSetter : BaseLogLevelSetter
  {
    /// <summary>
    /// Gets the <see cref="log4net"/> log level.
    /// </summary>
    /// <returns>The log4net log level.</returns>
    public override Level Level
    {
      get { return itsLevel; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TypeSpecificLogLevelSetter"/> class.
    /// </summary>
    /// <param name="level">The level to set the threshold to.</param>
    /// <param name="fullyQualifiedTypeNames">The full names of the type(s) whose logger 
    /// should have their threshold set to <paramref name="level"/>.
    /// </param>
    public TypeSpecificLogLevelSetter(Level level, params string[] fullyQualifiedTypeNames)
    {
      // The names are not checked, and an empty list makes Set do nothing apart from raising the
      // change event.
      itsFullyQualifiedTypeNames = fullyQualifiedTypeNames;
      itsLevel = level;
    }

    /// <summary>
    /// Sets the given <paramref name="level"/> on specific log4net loggers.
    /// </summary>
    protected override void Set(Level level)
    {
      // Only the named loggers are changed. The repository threshold is left as it is.
      Hierarchy repository = LogManager.GetRepository() as Hierarchy;
      if(!ReferenceEquals(repository, null))
      {
        //**Iterate over all specified type specific loggers and set the threshold
        foreach(string name in itsFullyQualifiedTypeNames)
        {
          // GetLogger creates a logger for the name if none exists yet.
          SetLogger(repository.GetLogger(name) as Logger, level);
        }

        repository.RaiseConfigurationChanged(System.EventArgs.Empty);
      }
    }

    /// <summary>
    /// Sets a hierarchy's logger to the given level.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="level"></param>
    protected virtual void SetLogger(Logger logger, Level level)
    {
      if(ReferenceEquals(logger, null)) return;

      // OriginalLevel is taken from the first logger changed; each named logger's own level is
      // kept too, and Reset gives it back.
      if(ReferenceEquals(OriginalLevel, null)) OriginalLevel = logger.Level;
      if(!itsOriginalLoggerLevels.ContainsKey(logger)) itsOriginalLoggerLevels[logger] = logger.Level;

      logger.Level = level;
    }

    //******************************
    private string[] itsFullyQualifiedTypeNames;
    /// <summary>
    /// May be null, and log4net then treats the loggers as inheriting their level from their
    /// parent.
    /// </summary>
    private Level itsLevel;
  }
}
