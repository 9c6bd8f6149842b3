/*
 * Holds a user name and password exactly as given, without checking either. Copy hands both to an
 * IAuthenticationTokenFactory, which decides the credentials type of the result.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// A user name and password. Copy builds the same credentials through another factory.
    /// </summary>
    [Serializable]
    public class AuthenticationCredentials : IAuthenticationCredentials
    {
        public AuthenticationCredentials(TrimmedAndUppercasedStringUID userName, IString password)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[AuthenticationCredentials] called");
            itsUserName = userName;
            itsPassword = password;
        }

        /// <summary>
        /// Returns whatever the factory creates from the same two values. The factory is called
        /// directly, so a null factory throws NullReferenceException.
        /// </summary>
        public virtual IAuthenticationCredentials Copy(IAuthenticationTokenFactory factory)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Copy] called");
            return factory.Create(itsUserName, itsPassword);
        }

        public virtual IString Password
        {
            get { return itsPassword; }
        }

        /// <summary>
        /// Returned through the wider StringUID type. The stored object is the one passed to the
        /// constructor.
        /// </summary>
        public virtual StringUID UserName
        {
            get { return itsUserName; }
        }

        private TrimmedAndUppercasedStringUID itsUserName;
        private IString itsPassword;

        private static ILog theLog = new LoggerManager().GetLogger(typeof(AuthenticationCredentials));
    }
}
