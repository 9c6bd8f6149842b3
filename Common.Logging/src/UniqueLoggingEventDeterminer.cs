namespace Common.Logging
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Implements the <see cref="ILoggingEventDeterminer"/> interface to determine
  /// whether a <see cref="ILoggingEvent"/> should be logged or not.
  /// </summary>
  /// <remarks>
  /// <example>
  /// Uses the following algorithm:
  /// * If the specified <see cref="ILoggingEvent"/> has not been encountered before, return true.  
  /// * If the specified <see cref="ILoggingEvent"/> has been encountered before, return false.  
  /// </example>
  /// </remarks>
  [Serializable]
  public class UniqueLoggingEventDeterminer : ILoggingEventDeterminer
  {
    /// <summary>
    /// Clears the storage.
    /// </summary>
    public virtual void Clear()
    {
      // Forgets every event seen so far, so an event that was suppressed before is logged again
      // the next time it arrives.
      itsStorage.Clear();
    }

    /// <summary>
    /// Determines whether the specified <see cref="ILoggingEvent"/> should be logged or not. 
    /// </summary>
    /// <param name="loggingEvent"></param>
    /// <returns>
    /// True if the specified <see cref="ILoggingEvent"/> has not been encountered before, otherwise false.
    /// </returns>
    public virtual bool Determine(ILoggingEvent loggingEvent)
    {
      // A null event is never logged and is never stored, since a dictionary cannot hold a null
      // key.
      if(ReferenceEquals(loggingEvent, null)) return false;

      bool result = false;

      // Duplicates are decided by the event's own Equals and GetHashCode, so two events count as
      // the same only if their type says so.
      if(!itsStorage.ContainsKey(loggingEvent))
      {
        // The event is stored as its own value and is kept until Clear, so storage grows by one
        // entry per distinct event.
        itsStorage.Add(loggingEvent, loggingEvent);
        result = true;
      }

      return result;
    }

    //******************************
    private IDictionary<ILoggingEvent, ILoggingEvent> itsStorage = new Dictionary<ILoggingEvent, ILoggingEvent>();
  }
}
