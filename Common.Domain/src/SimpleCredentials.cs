/*
 * Serializable username-and-password credentials, stored as given without null checks. Copy builds
 * new credentials through a token factory rather than cloning this object.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
	public class SimpleCredentials : IAuthenticationCredentials
    {
        //--------------------------------------------------------------
        private StringUID itsUsername;
        private IString itsPassword;
		//--------------------------------------------------------------
		private static ILog theLog;
		//--------------------------------------------------------------
        
        public SimpleCredentials(StringUID username, IString password)
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[SimpleCredentials] called" );
            itsUsername = username;
            itsPassword = password;
        }

        public virtual IAuthenticationCredentials Copy(IAuthenticationTokenFactory factory)
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[Copy] called" );
            // The username is rebuilt as a TrimmedAndUppercasedStringUID from its ToString form,
            // and the same password object is passed on. A null username or a null factory throws
            // NullReferenceException here.
            return factory.Create(new TrimmedAndUppercasedStringUID(itsUsername.ToString()), itsPassword);
        }

        public virtual IString Password
        {
            get { return itsPassword; }
        }

        public virtual StringUID UserName
        {
            get { return itsUsername; }
        }

		//--------------------------------------------------------------
		static SimpleCredentials()
		{
			theLog = new LoggerManager().GetLogger( typeof( SimpleCredentials ) );
		}
		//--------------------------------------------------------------
    }
}
