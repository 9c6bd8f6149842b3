/*
 * Authentication failure subtype with no state of its own. Every constructor forwards to
 * AuthenticationException, so the one-string form sets only the subject and leaves the message at
 * the framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class PasswordExpiredException : AuthenticationException
    {
        public PasswordExpiredException(string subject) : base(subject) {}

        public PasswordExpiredException(string message, string subject)
            : base(message, subject) {}

        public PasswordExpiredException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public PasswordExpiredException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
