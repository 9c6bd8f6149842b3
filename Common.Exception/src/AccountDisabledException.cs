/*
 * Authentication failure subtype with no state of its own. Every constructor forwards to
 * AuthenticationException, so the single string is a subject, the message keeps its framework
 * default, and no shared handler rule matches it.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class AccountDisabledException : AuthenticationException
    {
        public AccountDisabledException(string subject) : base(subject) {}

        public AccountDisabledException(string message, string subject)
            : base(message, subject) {}

        public AccountDisabledException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public AccountDisabledException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
