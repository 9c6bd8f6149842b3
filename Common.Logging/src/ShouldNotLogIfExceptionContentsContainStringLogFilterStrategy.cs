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
    public class ShouldNotLogIfExceptionContentsContainStringLogFilterStrategy : MatchingStringLogFilterStrategy
    {
        #region Constructor (s) / Destructor

        /// <summary>
        /// ShouldNotLogIfExceptionContentsContainStringLogFilterStrategy constructor
        /// </summary>
        /// <param name="matches">strings to search for</param>
        public ShouldNotLogIfExceptionContentsContainStringLogFilterStrategy(IList<string> matches)
            : base(matches)
        {
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Determines if the logging event matches the given string match
        /// </summary>
        /// <param name="loggingEvent">logging event</param>
        /// <param name="match">string to match</param>
        /// <returns>true if log Exception contains strings passed in
        /// false otherwise</returns>
        protected override bool Matches(ILoggingEvent loggingEvent, string match)
        {
            // The base class decides how a match turns into the logging decision; this override
            // only reports whether the exception text holds the string. Matching is
            // case-sensitive, and a null Exception string throws here.
            return loggingEvent.Exception.Contains(match);
        }
        #endregion
    }
}
