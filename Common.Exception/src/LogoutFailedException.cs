/*
 * Authentication failure subtype with no state of its own. All constructors forward to
 * AuthenticationException, with the one-string form taking a subject rather than a message, and no
 * shared handler rule matches it.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class LogoutFailedException : AuthenticationException
    {
        public LogoutFailedException(string subject) : base(subject) {}

        public LogoutFailedException(string message, string subject)
            : base(message, subject) {}

        public LogoutFailedException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public LogoutFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
