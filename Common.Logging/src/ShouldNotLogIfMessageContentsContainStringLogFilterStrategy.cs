namespace Common.Logging
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// A strategy for filtering both <see cref="ILoggingEvent"/>'s and <see cref="Common.Logging.LoggingEvent"/>'s
  /// messages, only logging <see cref="Common.Logging.LoggingEvent"/>'s that do not contain one 
  /// or more of the configured strings.
  /// </summary>
  /// <example>
  /// <example>
  /// Uses the following algorithm for determining whether to log a <see cref="ILoggingEvent"/> or not:
  /// * If the incoming <see cref="ILoggingEvent"/>'s message content contains one of the 
  ///   class-specific matching strings, return false.
  ///   This means do not log.
  /// * Otherwise return true.
  ///   This means do log.
  /// </example>
  /// </example>
  [Serializable]
  public class ShouldNotLogIfMessageContentsContainStringLogFilterStrategy : MatchingStringLogFilterStrategy
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ShouldNotLogIfMessageContentsContainStringLogFilterStrategy"/> class.
    /// </summary>
    /// <param name="matches">The list of strings that, if contained in the
    /// message of a logging event, will filter the logging event from being logged.</param>
    public ShouldNotLogIfMessageContentsContainStringLogFilterStrategy(IList<string> matches)
      : base(matches)
    {
    }

    /// <summary>
    /// Determines whether the message content of the given <paramref name="loggingEvent"/> contains the given <paramref name="match"/> string.
    /// </summary>
    /// <param name="loggingEvent">The logging event.</param>
    /// <param name="match">The match.</param>
    /// <returns>Whether the logging event's message content contains the given matching string or not.</returns>
    protected override bool Matches(ILoggingEvent loggingEvent, string match)
    {
      // An ordinal, case-sensitive substring test: "Timeout" does not match "timeout". A null
      // Message or a null match throws, and an empty match string matches every message.
      return loggingEvent.Message.Contains(match);
    }
  }
}
