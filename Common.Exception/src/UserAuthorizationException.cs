/*
 * Authentication failure subtype with no state of its own. Each constructor forwards unchanged, so
 * the one-string form sets only the subject, and no shared handler rule matches this type.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class UserAuthorizationException : AuthenticationException
    {
        public UserAuthorizationException(string subject) : base(subject) {}

        public UserAuthorizationException(string message, string subject)
            : base(message, subject) {}

        public UserAuthorizationException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public UserAuthorizationException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
