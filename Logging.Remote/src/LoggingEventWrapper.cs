/*
 * Equality is defined by three pieces of text: the level, the rendered message and the exception's
 * ToString output, where a null message or exception counts as empty.
 */
using log4net.Core;
namespace Logging.Remote
{
    public class LoggingEventWrapper
    {
        private LoggingEvent loggingEvent;

        public LoggingEventWrapper(LoggingEvent loggingEvent)
        {
            this.loggingEvent = loggingEvent;
        }

        public virtual LoggingEvent LoggingEvent
        {
            get { return loggingEvent; }
        }

        public override bool Equals(object obj)
        {
            // A non-wrapper argument becomes null through the cast, so the typed overload returns
            // false.
            return Equals(obj as LoggingEventWrapper);
        }

        public bool Equals(LoggingEventWrapper obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // The static Equals overload also lets two null levels match.
            return Equals(loggingEvent.Level, obj.loggingEvent.Level) && Equals(Message, obj.Message) && Equals(Exception, obj.Exception);
        }

        public override int GetHashCode()
        {
            // The hash uses the same three parts as Equals, so equal wrappers hash alike.
            return loggingEvent.Level.GetHashCode() + Message.GetHashCode() + Exception.GetHashCode();
        }

        private string Exception
        {
            get
            {
                // Because of this fallback, a record with no exception equals one whose exception
                // prints empty.
                if (!ReferenceEquals(loggingEvent.ExceptionObject, null))
                    return loggingEvent.ExceptionObject.ToString();

                return string.Empty;
            }
        }

        private string Message
        {
            get
            {
                if (!ReferenceEquals(loggingEvent.RenderedMessage, null))
                    return loggingEvent.RenderedMessage;

                return string.Empty;
            }
        }
    }
}
