using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Creates <see cref="IAuthenticationCredentials">authentication tokens</see>
    /// </summary>
    public class AuthenticationCredentialsFactory : IAuthenticationTokenFactory
    {
        /// <summary>
        /// Creates an <see cref="IAuthenticationCredentials">authentication credential type</see>
        /// </summary>
        public virtual IAuthenticationCredentials Create(TrimmedAndUppercasedStringUID userName, IString password)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Create] called");
            return new AuthenticationCredentials(userName, password);
        }

        /// <summary>
        /// Creates a possibly impersonated <see cref="IAuthenticationCredentials">authentication credential type</see>.  The reason for this 
        /// checking is to allow a process to authenticate a user under the context of another user.  This was primarily
        /// established to assist with <see cref="ApplicationSourceType.ExternalMessagesService">external message</see>  
        /// authentication.
        /// </summary>
        /// <remarks>
        /// Pre-condition(s):
        ///     - The username must not be null
        /// </remarks>
        public virtual IAuthenticationCredentials CreatePossiblyImpersonated(string username, string password)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[CreatePossiblyImpersonated(string username, string password)] called");
            // A null username causes a failure here, according to the precondition. Trimming and
            // upper-casing make user names case-insensitive.
            TrimmedAndUppercasedStringUID usernameDal = new TrimmedAndUppercasedStringUID(new TrimmedAndUppercasedString(username).Value);
            // The password is trimmed, so leading or trailing spaces in a password are dropped.
            NormalString passwordDal = new NormalString((string)new TrimmedString(password));
            return CreatePossiblyImpersonated(usernameDal, passwordDal);
        }

        public virtual IAuthenticationCredentials CreatePossiblyImpersonated(TrimmedAndUppercasedStringUID username, IString password)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[CreatePossiblyImpersonated(StringUID username, IString password)] called");
            if(theLog.IsDebugEnabled) 
                theLog.DebugFormat("[CreatePossiblyImpersonated] Creating credentials for {0}",username);
            // Plain credentials are built first, then copied through the impersonator factory, so
            // the result's type is decided by that factory.
            IAuthenticationCredentials authCredentials = Create(username, password);
            if(theLog.IsDebugEnabled) 
                theLog.DebugFormat("[CreatePossiblyImpersonated] Created credentials for {0}",authCredentials.UserName);
            ImpersonatorAuthenticationCredentialsFactory factory = new ImpersonatorAuthenticationCredentialsFactory();
            // Whether impersonation actually applies depends on the credentials' Copy logic; hence
            // the result is only possibly impersonated.
            authCredentials = authCredentials.Copy(factory);

            if(theLog.IsDebugEnabled) 
                theLog.DebugFormat("[CreatePossiblyImpersonated] Created possibly impersonated credentials for {0}",authCredentials.UserName);
            return authCredentials;
        }


        /// <summary>
        /// A logging instance to log any messages using Log4Net.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(AuthenticationCredentialsFactory));
    }
}
