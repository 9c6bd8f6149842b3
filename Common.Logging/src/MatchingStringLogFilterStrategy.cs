namespace Common.Logging
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// A strategy for filtering both <see cref="ILoggingEvent"/>'s and <see cref="Common.Logging.LoggingEvent"/>'s
  /// messages, only logging <see cref="Common.Logging.LoggingEvent"/>'s that do not match one 
  /// or more of the configured strings.
  /// </summary>
  /// <remarks>
  /// This is a template pattern - the abstract method <see cref="Matches"/> must be overridden in concrete implementations.
  /// </remarks>
  /// <example>
  /// <example>
  /// Uses the following algorithm for determining whether to log a <see cref="ILoggingEvent"/> or not:
  /// * If the incoming <see cref="ILoggingEvent"/>'s message content matches one of the 
  ///   class-specific matching strings, return false.
  ///   This means do not log.
  /// * Otherwise return true.
  ///   This means do log.
  /// </example>
  /// </example>
  [Serializable]
  public abstract class MatchingStringLogFilterStrategy : ILogFilterStrategy
  {
    /// <summary>
    /// Determines whether the given <paramref name="loggingEvent"/> matches the given <paramref name="match"/> string.
    /// </summary>
    /// <param name="loggingEvent">The logging event.</param>
    /// <param name="match">The match.</param>
    /// <returns>Whether the logging event matches the given matching string or not.</returns>
    protected abstract bool Matches(ILoggingEvent loggingEvent, string match);

    /// <summary>
    /// Initializes a new instance of the <see cref="MatchingStringLogFilterStrategy"/> class.
    /// </summary>
    /// <param name="matches">The list of strings to match a logging event's message content against.</param>
    public MatchingStringLogFilterStrategy(IList<string> matches)
    {
      // Fails at construction rather than on the first ShouldLog call. An empty list is allowed,
      // and then every event is logged.
      if(ReferenceEquals(matches, null)) throw new ArgumentNullException("matches");

      // The caller's list is kept by reference, not copied, so items the caller adds or removes
      // later change what gets filtered.
      itsStringsToMatch = matches; 
    }

    /// <summary>
    /// Clears the current strategy.
    /// </summary>
    /// <remarks>
    /// Subclasses should override if they contain state that should
    /// be reset when a call to this method is made.
    /// </remarks>
    public virtual void Clear()
    {
    }
    
    /// <summary>
    /// Determines whether the given <see cref="LoggingEvent"/> should be logged or not.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The approach for using this method is what is known as the "Tell, Don't Ask 
    /// Principle".
    /// </para>
    /// </remarks>
    /// <returns>
    /// True if the logging event does not match any of the configured strings,
    /// otherwise false.
    /// </returns>
    public virtual bool ShouldLog(ILoggingEvent loggingEvent)
    {
      // Stops at the first matching string, so matches later in the list are never checked for
      // that event.
      foreach(string match in StringsToMatch)
      {
        // A null event is passed to Matches as it is. Whether that throws depends on the subclass.
        if(Matches(loggingEvent, match))
          return false;
      }

      // Reached only when no string matched, and also when the list is empty.
      return true;
    }

    /// <summary>
    /// Gets the strings to match.
    /// </summary>
    /// <value>Holds all the strings to match.</value>
    protected virtual IList<string> StringsToMatch
    {
      get { return itsStringsToMatch; }
    }

    
    //**************************
    private IList<string> itsStringsToMatch;
  }
}
