/*
 * Decides whether an AuthorizationException raised at logon is resolved by the caller or must
 * propagate. Handle rethrows the exception unless its message contains one of two markers and the
 * resolve callback reports success. The Action overload wraps its callback so that it always
 * counts as success.
 */
namespace Common.Exception
{
    using System;
	using Common.Logging;

	/// <summary>
	/// This handler parses out an exception and determines what should be 
	/// done if there is an Authorization exception for someone logging on.
	/// </summary>
	[Serializable]
    public class AuthorizationExceptionHandler
    {
        static ILog theLog =  new LoggerManager().GetLogger(typeof(AuthorizationExceptionHandler));

  
        public AuthorizationExceptionHandler()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[AuthorizationExceptionHandler] called");
        }

        public virtual void Handle(AuthorizationException exception, Func<AuthorizationException, bool> resolve)
        {
				if (theLog.IsTraceEnabled)
                    theLog.Trace("[Handle] called");

				// The markers are matched case-sensitively anywhere in Message; an exception
				// carrying neither never reaches resolve.
				if (!exception.Message.Contains("-32008") && !exception.Message.Contains("password expiration"))
					throw exception;

				if (!resolve(exception))
				    throw exception;


        }

        public virtual void Handle(AuthorizationException exception, Action<AuthorizationException> resolve)
        {
            Handle(exception, ex =>
            {
                resolve(ex);
                return true;
            });
        }
    }
}
