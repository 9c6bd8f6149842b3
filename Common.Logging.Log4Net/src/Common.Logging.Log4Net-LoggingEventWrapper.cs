/*
 * Exposes a log4net event through the ILoggingEvent properties and reads each value from the
 * wrapped event on every call, with no caching. The string properties map absent values to fixed
 * text, and equality and hashing are built on those defaulted strings, not the raw event. Date,
 * thread name and rendered message play no part in equality.
 */
using System;
using log4net.Core;

namespace Common.Logging.Log4Net
{
    public class LoggingEventWrapper : ILoggingEvent, IEquatable<LoggingEventWrapper>
    {
        private LoggingEvent itsEvent;
        public LoggingEventWrapper(LoggingEvent loggingEvent)
        {
            itsEvent = loggingEvent;
        }

        public virtual DateTime Date
        {
            get { return itsEvent.TimeStamp; }

        }

        public virtual string Exception
        {
            get
            {
                if (!ReferenceEquals(itsEvent.ExceptionObject, null))
                    return itsEvent.ExceptionObject.ToString();
                return string.Empty;
            }
        }

        public virtual Exception ExceptionInstance
        {
            get { return itsEvent.ExceptionObject; }

        }

        public virtual string Level
        {
            get
            {
                if (!ReferenceEquals(itsEvent.Level, null))
                    return itsEvent.Level.ToString();
                // A missing level reports the text of log4net's Trace level.
                return global::log4net.Core.Level.Trace.ToString();
            }
        }

        public virtual string Message
        {
            get
            {
                if (!ReferenceEquals(itsEvent.MessageObject, null))
                    return itsEvent.MessageObject.ToString();
                return "No Message";
            }
        }

        public virtual string RenderedMessage
        {
            get { return itsEvent.RenderedMessage; }
        }

        public virtual string ThreadName
        {
            get
            {
                if (!String.IsNullOrEmpty(itsEvent.ThreadName))
                    return itsEvent.ThreadName;
                return "N/A";
            }
        }

        public virtual bool Equals(LoggingEventWrapper other)
        {
            if (ReferenceEquals(null, other))
                return false;
            // Because the properties are defaulted, two events that both lack a message compare
            // equal on "No Message".
            return Equals(other.Level, Level) && Equals(other.Message, Message) && Equals(other.Exception, Exception);
        }

        public override bool Equals(object obj)
        {
            // The as cast turns null or any non-wrapper into null, which the typed overload
            // answers with false.
            return Equals(obj as LoggingEventWrapper);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = Message != null ? Message.GetHashCode() : 0;
                result = (result * 397) ^ (Exception != null ? Exception.GetHashCode() : 0);
                // Hashes the same three strings Equals compares, so equal wrappers always hash
                // alike; unchecked lets the multiply by 397 wrap instead of throwing.
                result = (result * 397) ^ Level.GetHashCode();
                return result;
            }
        }
    }
}
