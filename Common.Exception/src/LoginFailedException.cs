/*
 * Authentication failure subtype with no members of its own. Its constructors mirror
 * AuthenticationException, and the one-string form records a subject while the message keeps its
 * framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class LoginFailedException : AuthenticationException
    {
        public LoginFailedException(string subject) : base(subject) {}

        public LoginFailedException(string message, string subject)
            : base(message, subject) {}

        public LoginFailedException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public LoginFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
