/*
 * Exception type for failures in report publication, with the standard message, inner-exception
 * and serialization constructors. No shared handler rule matches it, so the active handler's
 * unhandled-exception rendering decides what the user sees.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// A PublicationException is an exception that occurs during the report publication process
    /// </summary>
    [Serializable]
    public class PublicationException : System.Exception
    {
        #region Constructors

        public PublicationException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        public PublicationException(string message, System.Exception innerException) : base(message, innerException) {}

        public PublicationException(string message) : base(message) {}

        public PublicationException() {}

        #endregion
    }
}
