/*
 * Plain exception type with message, inner-exception and serialization constructors. It derives
 * from System.Exception directly, so the shared handler rules skip it and the unhandled-exception
 * path renders it.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    [Serializable]
    public class InvalidStateException : System.Exception
    {
        #region Constructors

        public InvalidStateException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        public InvalidStateException(string message, System.Exception innerException) : base(message, innerException) {}

        public InvalidStateException(string message) : base(message) {}

        #endregion
    }
}
