/*
 * Authentication failure subtype with no members of its own. Its constructors forward unchanged,
 * so the one-string form records a subject while the message stays at the framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class UserDuplicateException : AuthenticationException
    {
        public UserDuplicateException(string subject) : base(subject) {}

        public UserDuplicateException(string message, string subject)
            : base(message, subject) {}

        public UserDuplicateException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public UserDuplicateException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
