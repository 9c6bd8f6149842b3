namespace Common.Logging
{
  using System;
  using System.Diagnostics;

  /// <summary>
  /// A strategy for filtering both <see cref="ILoggingEvent"/>'s and <see cref="Common.Logging.LoggingEvent"/>'s,
  /// only logging <see cref="Common.Logging.LoggingEvent"/>'s that are determined to be loggable by the supplied <see cref="ILoggingEventDeterminer"/>.
  /// </summary>
  /// <example>
  /// <example>
  /// Uses the following algorithm for determining whether to log a <see cref="ILoggingEvent"/> or not:
  /// * Determines whether to log the incoming <see cref="ILoggingEvent"/> using the supplied <see cref="ILoggingEventDeterminer"/> implementation.
  /// * If the <see cref="ILoggingEventDeterminer"/> determines NOT to log the <see cref="ILoggingEvent"/>, return false.
  ///   This means do not log.
  /// * If the <see cref="ILoggingEventDeterminer"/> determines to log the <see cref="ILoggingEvent"/>, return true.
  ///   This means do log.
  /// </example>
  /// </example>
  [Serializable]
  public class LogFilterStrategy : ILogFilterStrategy
  {
    /// <summary>
    /// One switch shared by all instances, configured by this type's full name.
    /// </summary>
    private static TraceSwitch theTraceSwitch = new TraceSwitch(typeof(LogFilterStrategy).FullName, typeof(LogFilterStrategy).FullName);

    /// <summary>
    /// Initializes a new instance of the <see cref="LogFilterStrategy"/> class.
    /// </summary>
    /// <param name="determiner">The determiner.</param>
    public LogFilterStrategy(ILoggingEventDeterminer determiner)
    {
      // The determiner is not checked for null here, so a null one fails on the first ShouldLog or
      // Clear.
      itsDeterminer = determiner;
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
      // Resets whatever the determiner remembers, such as the set of events already seen.
      Determiner.Clear();
    }

    /// <summary>
    /// Determines whether an <see cref="ILoggingEvent"/> should be logged or not.
    /// </summary>
    /// <param name="loggingEvent"></param>
    /// <returns>True of the event should be logged, otherwise false.</returns>
    public virtual bool ShouldLog(ILoggingEvent loggingEvent)
    {
      // Tracing is done only at the verbose level, so by default this check is the only cost.
      if(theTraceSwitch.TraceVerbose) Trace.WriteLine("[ShouldLog] called");

      return DetermineIfShouldLog(loggingEvent);
    }

    /// <summary>
    /// Gets the determiner.
    /// </summary>
    /// <value>The determiner.</value>
    protected virtual ILoggingEventDeterminer Determiner
    {
      get { return itsDeterminer; }
    }

    /// <summary>
    /// Determines if log should log.
    /// </summary>
    /// <param name="loggingEvent">The logging event.</param>
    protected virtual bool DetermineIfShouldLog(ILoggingEvent loggingEvent)
    {
      // For a stateful determiner this call also records the event, so asking twice about the same
      // event gives different answers.
      bool result = Determiner.Determine(loggingEvent);

      // This reads RenderedMessage only when verbose tracing is on, so a null event throws only
      // then.
      if(theTraceSwitch.TraceVerbose) Trace.WriteLine(string.Format("[DetermineIfShouldLog] returning {0} for {1}", result, loggingEvent.RenderedMessage));

      return result;
    }

    //*************************
    private ILoggingEventDeterminer itsDeterminer;
  }

  /// <summary>
  /// A strategy for filtering both <see cref="ILoggingEvent"/>'s and <see cref="Common.Logging.LoggingEvent"/>'s,
  /// only logging <see cref="Common.Logging.LoggingEvent"/>'s that have not been encountered before.
  /// </summary>
  /// <example>
  /// <example>
  /// Uses the following algorithm for determining whether to log a <see cref="ILoggingEvent"/> or not:
  /// * If the incoming <see cref="ILoggingEvent"/> has been encountered before, return false.
  ///   This means do not log.
  /// * If the incoming <see cref="ILoggingEvent"/> has NOT been encountered before, return true.
  ///   This means do log.
  /// </example>
  /// </example>
  [Serializable]
  public class UniqueLogFilterStrategy : LogFilterStrategy
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UniqueLogFilterStrategy"/> class.
    /// </summary>
    public UniqueLogFilterStrategy()
      : base(new UniqueLoggingEventDeterminer())
    {
    }
  }

  /// <summary>
  /// A version of <see cref="UniqueLogFilterStrategy"/> that only cares about exception info and log level.
  /// Therefore, it ignores the message of the logging event, thus being able to determine whether an log event
  /// should be "filtered" - i.e. not logged.
  /// </summary>
  /// <remarks>This version of the strategy has no configured options.</remarks>
  /// <example>
  /// <example>
  /// Uses the following algorithm for determining whether to log a <see cref="ILoggingEvent"/> or not:
  /// * If the incoming <see cref="ILoggingEvent"/>'s exception and level match a previous <see cref="ILoggingEvent"/>'s - by value - return false.
  ///   This means do not log.
  /// * If the incoming <see cref="ILoggingEvent"/>'s exception and level do not match a previous <see cref="ILoggingEvent"/>'s - by value - return true.
  ///   This means do log.
  /// </example>
  /// </example>
  [Serializable]
  public class UniqueLogFilterStrategyThatDisregardsMessage : UniqueLogFilterStrategy
  {
    /// <summary>
    /// Determines whether an <see cref="Common.Logging.ILoggingEvent"/> should be logged or not.
    /// </summary>
    /// <param name="loggingEvent"></param>
    /// <returns>True of the event should be logged, otherwise false.</returns>
    public override bool ShouldLog(ILoggingEvent loggingEvent)
    {
      // The wrapper is what gets stored by the determiner, so its Equals and GetHashCode define
      // what counts as a repeat.
      ILoggingEvent wrappedLoggingEvent = new LoggingEventWrapperWithNoMessage(loggingEvent);

      return base.ShouldLog(wrappedLoggingEvent);
    }

    //*************************
    private class LoggingEventWrapperWithNoMessage : ILoggingEvent
    {
      /// <summary>
      /// Gets the date the event was logged.
      /// </summary>
      /// <value>Contains the date the event was logged.</value>
      public virtual DateTime Date
      {
        get { return itsEvent.Date; }
      }

      /// <summary>
      /// Gets the exception logged, if any.
      /// </summary>
      /// <value>Contains the exception logged, if any.</value>
      public virtual string Exception
      {
        get { return itsEvent.Exception; }
      }

      /// <summary>
      /// Gets exception information directly from this object, if present.
      /// </summary>
      /// <value>>Contains exception information directly from this object, if present.</value>
      public virtual Exception ExceptionInstance
      {
        get { return itsEvent.ExceptionInstance; }
      }

      /// <summary>
      /// Gets the level of the logging event.
      /// </summary>
      /// <value>Contains the level of the logging event.</value>
      public virtual string Level
      {
        get { return itsEvent.Level; }
      }

      /// <summary>
      /// Gets the message provided by the calling application.
      /// </summary>
      /// <remarks>This is typically specified via an object that has overriden <see cref="Object.ToString"/>.</remarks>
      /// <value>Contains the message provided by the calling application.</value>
      public virtual string Message
      {
        get { return itsEvent.Message; }
      }

      /// <summary>
      /// Gets the message provided by the calling application after rendering and formatting.
      /// </summary>
      /// <value>Contains the message provided by the calling application after rendering and formatting.</value>
      public virtual string RenderedMessage
      {
        get { return itsEvent.RenderedMessage; }
      }

      /// <summary>
      /// Gets the name of the thread the event occurred in.
      /// </summary>
      /// <value>Contains the name of the thread the event occurred in.</value>
      public virtual string ThreadName
      {
        get { return itsEvent.ThreadName; }
      }

      /// <summary>
      /// Indicates whether the current logging event is equal to another logging event.
      /// </summary>
      /// <param name="other">A logging event to compare with this logging event.</param>
      /// <returns>True if the current logging event is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
      public virtual bool Equals(ILoggingEvent other)
      {
        // Events are compared through their interface properties, so any ILoggingEvent
        // implementation can be compared with this wrapper.
        if(ReferenceEquals(null, other)) return false;

        // When either side has no exception object, the message is compared as well, so plain
        // messages at the same level stay distinct.
        if(ReferenceEquals(ExceptionInstance, null) || ReferenceEquals(other.ExceptionInstance, null))
          return Equals(other.Level, Level) && Equals(other.Message, Message) && Equals(other.ExceptionInstance, ExceptionInstance);

        // When both sides carry an exception, only the level and the exception text count, and the
        // message is ignored.
        return Equals(other.Level, Level) && Equals(other.Exception, Exception);
      }

      /// <summary>
      /// Determines whether two objects are same.
      /// </summary>
      /// <param name="obj"></param>
      /// <returns>
      /// True if the objects are the same, otherwise false.
      /// </returns>
      public override bool Equals(Object obj)
      {
        // Any object that is not an ILoggingEvent becomes null and compares as unequal.
        return Equals(obj as ILoggingEvent);
      }

      /// <summary>
      /// Serves as a hash function for a particular type.
      /// </summary>
      /// <returns>A hash code for the current <see cref="Object"/>.</returns>
      public override int GetHashCode()
      {
        // The message is hashed only when there is no exception object, matching Equals. Equal
        // events must give equal hashes, or the dictionary never finds the duplicate.
        int result = (!ReferenceEquals(ExceptionInstance, null) || ReferenceEquals(Message, null)) ? 0 : Message.GetHashCode();
        // 397 is an odd prime multiplier that mixes the fields, so swapped values give different
        // hashes.
        result = (result * 397) ^ ((!ReferenceEquals(ExceptionInstance, null) && Exception != null) ? Exception.GetHashCode() : 0);
        // Level is assumed to be non-null, or computing the hash throws.
        result = (result * 397) ^ Level.GetHashCode();
        return result;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="LoggingEventWrapperWithNoMessage"/> class.
      /// </summary>
      /// <param name="loggingEvent">The logging event.</param>
      public LoggingEventWrapperWithNoMessage(ILoggingEvent loggingEvent)
      {
        // The event is not copied, so the wrapper reflects the underlying event as it is whenever
        // it is read.
        itsEvent = loggingEvent;
      }

      private ILoggingEvent itsEvent;
    }
  }
}
