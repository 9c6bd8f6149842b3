/*
 * Wraps a target in a remoting transparent proxy. Its ExceptionInterceptionStrategy passes every
 * exception thrown by a call through the proxy to the callback given here.
 */
using System;
using System.Runtime.Remoting.Proxies;

namespace Common.Framework
{
	[Serializable]
	public class ExceptionInterceptionFactory : IInterceptionFactory
	{
		public ExceptionInterceptionFactory(Action<Exception> exceptionStrategy)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExceptionInterceptionFactory] called");
			
			itsExceptionStrategy = exceptionStrategy;
		}
		
		public virtual T Create<T>(T target)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Create] called");
			
			// RealProxy can only proxy interface types or MarshalByRefObject types, so T must be
			// one of these.
			RealProxy realProxy = new ExceptionInterceptionStrategy<T>(target, itsExceptionStrategy);
			return (T)realProxy.GetTransparentProxy();
		}
		
		Action<Exception> itsExceptionStrategy;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(ExceptionInterceptionFactory));
	}
}
