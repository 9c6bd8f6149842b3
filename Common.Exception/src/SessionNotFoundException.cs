/*
 * Authentication failure subtype with no state of its own. Its constructors pass through to
 * AuthenticationException, so the single-string overload is a subject rather than a message, and
 * no shared handler rule matches it.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class SessionNotFoundException : AuthenticationException
    {
        public SessionNotFoundException(string subject) : base(subject) {}

        public SessionNotFoundException(string message, string subject)
            : base(message, subject) {}

        public SessionNotFoundException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public SessionNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
