namespace Common.Logging
{
    #region Imports

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Determines if the event should be logged if the logging event exception contents contain
    /// one of the strings passed in
    /// </summary>
    [Serializable]
    public class ShouldLogIfExceptionContentsContainStringLogFilterStrategy : ILogFilterStrategy
    {
        #region Fields

        /// <summary>
        /// The list is kept by reference, so later changes the caller makes to it change what this
        /// filter matches.
        /// </summary>
        private IList<string> itsStringsToMatch;

        #endregion

        #region Constructor (s) / Destructor

        /// <summary>
        /// ShouldLogIfExceptionContentsContainStringLogFilterStrategy constructor
        /// </summary>
        /// <param name="matches">strings to search for</param>
        public ShouldLogIfExceptionContentsContainStringLogFilterStrategy(IList<string> matches)
        {
            // A null list is refused here so that ShouldLog can walk the list without checking it.
            if (ReferenceEquals(matches, null))
                throw new ArgumentNullException("matches");

            itsStringsToMatch = matches;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Default behavior is to do nothing.
        /// </summary>
        public virtual void Clear()
        {
        }

        /// <summary>
        /// Determines if the event should be logged
        /// </summary>
        /// <param name="loggingEvent">logging event</param>
        /// <returns>true if event message exception contains any of the strings to match
        /// false otherwise</returns>
        public virtual bool ShouldLog(ILoggingEvent loggingEvent)
        {
            // An empty list never matches, so every event is refused.
            foreach (var loggingEventRuleMatch in itsStringsToMatch)
            {
                // Contains is ordinal and case-sensitive, and a null Exception string on an event
                // throws here instead of returning false.
                if (loggingEvent.Exception.Contains(loggingEventRuleMatch))
                    return true;
            }

            return false;
        }
        #endregion
    }
}
