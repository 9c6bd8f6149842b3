/*
 * Business exception for failures during authorization. Because it derives from BusinessException,
 * the shared handler logic shows only its Message. AuthorizationExceptionHandler decides whether a
 * given instance is resolved or rethrown.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Exception
{
    /// <summary>
    /// This exception is being thrown so the front end application will distinguish
    /// exception they handle in the standard way and exception that could have been 
    /// thrown when the Authorization process happens at the beginning where the
    /// nammed context has not been initialized at the session level yet. 
    /// 
    /// When the Authorization process is run at login time for example, at that time
    /// the namedContext has not been initialized yet, SO if an exception is raised
    /// then it means that the login process was not successful. 
    /// </summary>
    [Serializable]
    public class AuthorizationException : BusinessException
    {
        #region Constructors

        /// <summary>
        /// The parameterless form leaves the message at the framework default.
        /// </summary>
        public AuthorizationException() : base() {}

        public AuthorizationException(string error) : base(error) {}

        public AuthorizationException(BusinessError error) : base(error) {}

        /// <summary>
        /// The inner exception is kept for callers, but the handlers still show only Message for
        /// this type.
        /// </summary>
        public AuthorizationException(BusinessError error, System.Exception exception)
            : base(error, exception) {}

        public AuthorizationException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}

        #endregion
    }
}
