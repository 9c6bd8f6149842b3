/*
 * Authentication failure subtype without members of its own. Every constructor delegates to
 * AuthenticationException, and the single-string form stores a subject while leaving the message
 * at its default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class UserFormatException : AuthenticationException
    {
        public UserFormatException(string subject) : base(subject) {}

        public UserFormatException(string message, string subject)
            : base(message, subject) {}

        public UserFormatException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public UserFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
