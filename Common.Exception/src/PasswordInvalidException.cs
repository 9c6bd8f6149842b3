/*
 * Authentication failure subtype that adds no state. Each constructor forwards to
 * AuthenticationException, so the one-argument form sets the subject only and the message stays at
 * the framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class PasswordInvalidException : AuthenticationException
    {
        public PasswordInvalidException(string subject) : base(subject) {}

        public PasswordInvalidException(string message, string subject)
            : base(message, subject) {}

        public PasswordInvalidException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public PasswordInvalidException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
