/*
 * Runs delegates through an ISynchronizeInvoke target. It either returns the IAsyncResult at once
 * or blocks until the call completes and returns its value. The generic overloads wrap their
 * single argument in an object array, and the overloads without arguments pass null.
 * BeginInvokeAndWait<U, T> calls the method directly when no target is given or no marshalling is
 * required.
 */
using System;
using System.ComponentModel;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class SynchronizationInvoker
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SynchronizationInvoker));

		public SynchronizationInvoker()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[SynchronizationInvoker] called");
		}
		public virtual IAsyncResult BeginInvoke<T>(ISynchronizeInvoke sink, Action<T> method, T argument)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[BeginInvoke] attempt; sink: {0}; method: {1}", sink, method.Method.Name);

			var returnValue = sink.BeginInvoke(method, new object[] { argument });

			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[BeginInvoke] finished; sink: {0}; method: {1}", sink, method.Method.Name);

			return returnValue;
		}
		public virtual IAsyncResult BeginInvoke(ISynchronizeInvoke synchronizationInvoke, Delegate method, object[] args)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[BeginInvoke] attempt; sink: {0}; method: {1}", synchronizationInvoke, method.Method.Name);

			var returnValue = synchronizationInvoke.BeginInvoke(method, args);

			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[BeginInvoke] finished; sink: {0}; method: {1}", synchronizationInvoke, method.Method.Name);

			return returnValue;
		}
		public virtual IAsyncResult BeginInvoke(ISynchronizeInvoke synchronizationInvoke, Delegate method)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[BeginInvoke(ISynchronizeInvoke sink, Delegate method)] called");

			// Null args means the delegate is invoked with no arguments.
			return BeginInvoke(synchronizationInvoke, method, null);
		}
		public virtual T BeginInvokeAndWait<U, T>(ISynchronizeInvoke sink, Function<U, T> method, U argument)
		{
			// Calling directly when InvokeRequired is false avoids waiting on the target's own
			// thread. That thread would be blocked here and could not run the queued call.
			if (Is.Null(sink) || !sink.InvokeRequired)
				return method.Invoke(argument);

			return (T) BeginInvokeAndWait(sink, method, new object[] { argument });
		}

		public virtual object BeginInvokeAndWait(ISynchronizeInvoke sink, Delegate method, object[] args)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[BeginInvokeAndWait] attempt; sink: {0}; method: {1}", sink, method.Method.Name);

			var asyncResult = BeginInvoke(sink, method, args);
			// WaitOne blocks the calling thread until the target has run the delegate. EndInvoke
			// then returns the delegate's return value, null for a void method.
			asyncResult.AsyncWaitHandle.WaitOne();

			var returnValue = sink.EndInvoke(asyncResult);

			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[BeginInvokeAndWait] finished; sink: {0}; method: {1}", sink, method.Method.Name);

			return returnValue;
		}
		public virtual object BeginInvokeAndWait(ISynchronizeInvoke sink, Delegate method)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[BeginInvokeAndWait(ISynchronizeInvoke sink, Delegate method)] called");

			return BeginInvokeAndWait(sink, method, null);
		}
	}
}
