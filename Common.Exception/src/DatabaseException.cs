/*
 * Exception for database failures that carries only a message. The shared handler logic shows that
 * message to the user unchanged, in production and development alike.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// A DatabaseException is an exception that occurs due to an underlying database error.
    /// </summary>
    [Serializable]
    public class DatabaseException : System.Exception
    {
        #region Constructors

        public DatabaseException(string message) : base(message) {}

        public DatabaseException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        #endregion
    }
}
