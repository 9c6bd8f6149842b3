using System;
using System.Diagnostics;

using Common.Logging;



namespace Common.Framework
{
	/// <summary>
	/// This class is meant to be a static helper class to handle raising delegates and only
	/// raising them if they have subscribers, thereby avoiding a null exception.
	/// </summary>
	public class DelegateHelper
	{
		/// <summary>
		/// If the delegate call is null then an empty subscriber list is returned, otherwise it returns
		/// the result of the invocation.
		/// </summary>
		/// <param name="action"></param>
		/// <returns></returns>
		public static Delegate[] GetSubscriberList(Delegate action)
		{
			// A null delegate yields an empty array, so callers can loop over the result without a
			// null check.
			return ReferenceEquals(action, null) ? new Delegate[] { } : action.GetInvocationList();
		}
		/// <summary>
		/// Raise an event handler if the delegate is not null.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <param name="handler"></param>
		public static void Raise(object sender, EventArgs args, EventHandler handler)
		{
			try
			{
				// Exceptions are caught and logged, so one failing subscriber stops the rest of
				// the multicast list but never the caller.
				if (ReferenceEquals(handler, null)) return;
				handler(sender, args);
			}
			catch (Exception exception)
			{
				theLog.Error("[Raise]", exception);
			}
		}

		/// <summary>
		/// Invokes the specified method on the GenericDelegateImplementation&lt;T&gt;
		/// if a non-null call is specified.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static void Raise<T>(GenericEventHandler<T> action, T argument)
		{
			if (ReferenceEquals(action, null) == false) action(argument);
		}

		/// <summary>
		/// Invokes the specified method on the GenericDelegateImplementation&lt;T&gt;
		/// if a non-null call is specified.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static void Raise<T>(GenericDelegate<T> action, T argument)
		{
			if (ReferenceEquals(action, null) == false) action(argument);
		}

		/// <summary>
		/// Invokes the specified method on the GenericDelegateImplementation&lt;T&gt;
		/// if a non-null call is specified.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static void Raise<T>(Action<T> action, T argument)
		{
			if (ReferenceEquals(action, null) == false) action(argument);
		}

		/// <summary>
		/// Invokes the specified method on the GenericDelegateImplementation&lt;T&gt;
		/// if a non-null call is specified.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static TResult Raise<T, TResult>(Function<T, TResult> action, T argument)
		{
			// A null function returns default(TResult), which is null or zero; callers cannot tell
			// that from a real result.
			return ReferenceEquals(action, null) == false ? action(argument) : default(TResult);
		}

		/// <summary>
		/// Invokes the supplied generic delegate if non-null.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="U"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument1"></param>
		/// <param name="argument2"></param>
		public static void Raise<T, U>(GenericDelegate<T, U> action, T argument1, U argument2)
		{
			if (ReferenceEquals(action, null) == false) action(argument1, argument2);
		}

		/// <summary>
		/// Invokes the specifed action if non-null.
		/// </summary>
		/// <param name="action"></param>
		public static void Raise(Action action)
		{
			if (ReferenceEquals(action, null) == false) action();
		}

		/// <summary>
		/// Invokes the contents of the supplied method if non-null.
		/// </summary>
		/// <param name="action"></param>
		public static void Raise(MethodInvokerDelegate action)
		{
			if (ReferenceEquals(action, null) == false) action();
		}

		/// <summary>
		/// Raise a generic event handler and catch and log any exceptions thrown.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static void SafeRaise<T>(GenericEventHandler<T> action, T argument)
		{
			try
			{
#pragma warning disable 1591
				// The plain Raise overloads let exceptions through; the SafeRaise overloads log
				// them and swallow them.
				Raise(action, argument);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// Raise a generic delegate and catch and log any exceptions thrown.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static void SafeRaise<T>(GenericDelegate<T> action, T argument)
		{
			try
			{
#pragma warning disable 1591
				Raise(action, argument);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// Raise a generic function delegate and catch and log any exceptions thrown.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static TResult SafeRaise<T, TResult>(Function<T, TResult> action, T argument)
		{
			try
			{
#pragma warning disable 1591
				return Raise(action, argument);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
				// On failure the caller gets default(TResult), the same value a null delegate
				// gives.
				return default(TResult);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// Raise a generic action and catch and log any exceptions thrown.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument"></param>
		public static void SafeRaise<T>(Action<T> action, T argument)
		{
			try
			{
#pragma warning disable 1591
				Raise(action, argument);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// Raise a generic action and catch and log any exceptions thrown.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="U"></typeparam>
		/// <param name="action"></param>
		/// <param name="argument1"></param>
		/// <param name="argument2"></param>
		public static void SafeRaise<T, U>(GenericDelegate<T, U> action, T argument1, U argument2)
		{
			try
			{
#pragma warning disable 1591
				Raise(action, argument1, argument2);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// Raise an MethodInvoker delegate and catch and log any exceptions thrown.
		/// </summary>
		/// <param name="action"></param>
		public static void SafeRaise(MethodInvokerDelegate action)
		{
			try
			{
#pragma warning disable 1591
				Raise(action);
			}
			catch (Exception exception)
			{
				theLog.Error(exception, exception);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// Raise an MethodInvoker delegate and catch and log any exceptions thrown.
		/// </summary>
		/// <param name="action"></param>
		public static void SafeRaise(MethodInvokerDelegate action, ILog logger, string message)
		{
			try
			{
#pragma warning disable 1591
				Raise(action);
			}
			catch (Exception exception)
			{
				// The caller's logger and message are used here instead of this class's log.
				logger.Error(message, exception);
			}
#pragma warning restore 1591
		}

		/// <summary>
		/// This method will execute the supplied delegate and use a stop watch to get the number of ticks
		/// it took on the calling thread to execute the supplied delegate.  Then the tick value is returned.
		/// </summary>
		/// <param name="execute"></param>
		/// <returns></returns>
		public static long ExecuteAndTime(Action execute)
		{
			// Ticks are Stopwatch ticks, not TimeSpan ticks; divide by Stopwatch.Frequency to get
			// seconds. If execute throws, no value is returned.
			Stopwatch stopWatch = new Stopwatch();
			stopWatch.Start();
			execute();
			stopWatch.Stop();
			return stopWatch.ElapsedTicks;
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(DelegateHelper));
	}
}
