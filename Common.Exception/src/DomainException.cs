/*
 * Exception that carries a message for business logic errors. It derives from System.Exception
 * rather than BusinessException, so the shared handler rules skip it and it is rendered as
 * unhandled.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// A DomainException is an exception representing business logic errors that can be displayed directly to the user
    /// </summary>
    [Serializable]
    public class DomainException : System.Exception
    {
        #region Constructors

        public DomainException(string message) : base(message) {}

        public DomainException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}

        #endregion
    }
}
