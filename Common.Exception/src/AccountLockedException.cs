/*
 * Authentication failure subtype adding nothing to its base. All four constructors pass straight
 * through, so the single-string form is a subject, not a message, and the message stays at the
 * framework default.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class AccountLockedException : AuthenticationException
    {
        public AccountLockedException(string subject) : base(subject) {}

        public AccountLockedException(string message, string subject)
            : base(message, subject) {}

        public AccountLockedException(string message, string subject, System.Exception innerException)
            : base(message, subject, innerException) {}

        public AccountLockedException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
