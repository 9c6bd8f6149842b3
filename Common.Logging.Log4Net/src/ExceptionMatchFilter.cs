/*
 * Filters log4net events on the text of their exception rather than on their message, using the
 * pattern or substring held by the base StringMatchFilter. Events with no exception text, or a
 * filter with nothing to match, return Neutral so later filters decide. A match yields Accept or
 * Deny according to the accept-on-match flag.
 */
using System;
using log4net.Core;
using log4net.Filter;

namespace Common.Logging.Log4Net
{
    public class ExceptionMatchFilter : StringMatchFilter
    {
        #region Filter

        /// <inheritdoc/>
        public override FilterDecision Decide(LoggingEvent loggingEvent)
        {
            if (loggingEvent == null)
                throw new ArgumentNullException("loggingEvent");

            string text = loggingEvent.GetExceptionString();
            if (text == null || (m_stringToMatch == null && m_regexToMatch == null))
                return FilterDecision.Neutral;

            // When a regex is set it takes precedence, and the plain substring is ignored.
            if (m_regexToMatch != null)
            {
                if (!m_regexToMatch.Match(text).Success)
                    return FilterDecision.Neutral;
                
                return m_acceptOnMatch ? FilterDecision.Accept : FilterDecision.Deny;
            }
            
            // IndexOf(string) is a case-sensitive, culture-sensitive search.
            if (m_stringToMatch == null || text.IndexOf(m_stringToMatch) == -1)
                return FilterDecision.Neutral;
            return m_acceptOnMatch ? FilterDecision.Accept : FilterDecision.Deny;
        }

        #endregion
    }
}
