/*
 * Authentication exception built from a message and an inner exception, with the subject always
 * set to the empty string. Its ToString therefore begins with "Subject: ; ".
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class MessageException : AuthenticationException
    {
        public MessageException(string message, System.Exception innerException)
            : base(message, String.Empty, innerException) {}

        public MessageException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
