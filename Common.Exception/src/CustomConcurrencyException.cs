/*
 * Plain exception type with message, inner-exception and serialization constructors. It is not a
 * DBConcurrencyException, so the handlers treat it as unhandled and do not give it the
 * save-conflict text.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class CustomConcurrencyException : System.Exception
    {
        public CustomConcurrencyException(string message)
            : base(message) {}

        public CustomConcurrencyException(string message, System.Exception innerException)
            : base(message, innerException) {}

        public CustomConcurrencyException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
