/*
 * Authentication failure subtype that adds nothing to its base. All constructors delegate to
 * AuthenticationException, and the one-argument form takes a subject, not a message.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class PasswordFormatException : AuthenticationException
    {
        public PasswordFormatException(string subject) : base(subject) {}

        public PasswordFormatException(string message, string subject)
            : base(message, subject) {}

        public PasswordFormatException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public PasswordFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
