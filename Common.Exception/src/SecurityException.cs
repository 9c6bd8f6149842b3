/*
 * A separate type from System.Security.SecurityException that shares its simple name, so code
 * importing both namespaces must qualify it. No shared handler rule matches it, so it is rendered
 * as unhandled.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// A SecurityException is an exception that occurs due to a security error that can not be attached to AuthenticationException.
    /// </summary>
    [Serializable]
    public class SecurityException : System.Exception
    {
        #region Constructors

        public SecurityException(string message) : base(message) {}

        public SecurityException(string message, System.Exception innerException) : base(message, innerException) {}

        public SecurityException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        #endregion
    }
}
