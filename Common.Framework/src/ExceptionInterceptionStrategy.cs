/*
 * Remoting proxy that forwards each call to the real proxy behind an existing transparent proxy
 * and then passes any exception in the return message to a callback. The return message is
 * returned unchanged, so after the callback runs the caller still sees the exception thrown.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace Common.Framework
{
	[Serializable]
	public class ExceptionInterceptionStrategy<T> : RealProxy
	{
		public ExceptionInterceptionStrategy(T proxy, Action<Exception> exceptionStrategy) : base (typeof(T))
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExceptionInterceptionStrategy] called");
			
			// The target is expected to be a transparent proxy; the real proxy behind it carries
			// out the actual call.
			itsProxy = RemotingServices.GetRealProxy(proxy);
			itsExceptionStrategy = exceptionStrategy;
		}
		
		public override IMessage Invoke(IMessage message)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Invoke] called");
			
			var returnMessage = itsProxy.Invoke(message);
			ProcessReturnMessage(returnMessage);
			
			return returnMessage;
		}

		protected virtual void ProcessReturnMessage(IMessage message)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ProcessReturnMessage] called");

			var returnMessage = message as IMethodReturnMessage;

			// Messages that are not method returns, and returns that carry no exception, pass
			// through without the callback.
			if (ReferenceEquals(returnMessage, null) || ReferenceEquals(returnMessage.Exception, null)) return;
			
			if (theLog.IsDebugEnabled) theLog.Debug(String.Format("[ProcessReturnMessage] Method: {0}", returnMessage.MethodName), returnMessage.Exception);
			
			// If the callback throws, that exception escapes Invoke in place of the return
			// message.
			itsExceptionStrategy.Invoke(returnMessage.Exception);
		}
		
		Action<Exception> itsExceptionStrategy;
		RealProxy itsProxy;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(ExceptionInterceptionStrategy<>));
	}
}
