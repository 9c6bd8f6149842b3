/*
 * Authentication failure subtype adding no members. Constructors pass straight through to
 * AuthenticationException, so the single-string form fills the subject and leaves the message at
 * its framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class PasswordChangeException : AuthenticationException
    {
        public PasswordChangeException(string subject) : base(subject) {}

        public PasswordChangeException(string message, string subject)
            : base(message, subject) {}

        public PasswordChangeException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public PasswordChangeException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
