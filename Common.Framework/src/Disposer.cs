/*
 * Disposes groups of IDisposable objects so that one failing Dispose call doesn't stop the rest.
 * Each item is disposed in its own try/catch, and the exceptions are collected and returned. The
 * public overloads take sequences, params arrays or dictionary values and all funnel into
 * DisposeDisposables or DisposeDisposablesWithNoLogging, which call SafeDispose or
 * SafeDisposeWithNoLogging for each item. Null collections and null items are skipped, so callers
 * get a list that may be empty instead of an exception from disposal.
 */
#region usings

using System;
using System.Collections.Generic;
using Common.Logging;

#endregion

namespace Common.Framework
{
	#region interfaces

	#endregion

	#region classes

	[Serializable]
	public class Disposer
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (Disposer));

		#endregion

		#region Constructors

		public Disposer()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Disposer] called");
		}

		#endregion

		#region Others

		public virtual IList<Exception> Dispose<T>(IEnumerable<T> disposables)
			where T : IDisposable
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

			return DisposeDisposables(disposables);
		}

		public virtual IList<Exception> Dispose(params IDisposable[] disposables)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

			return DisposeDisposables(disposables);
		}

		/// <summary>
		/// Runs action only when reference is non-null and not an empty string. Exceptions from
		/// action are not caught here, unlike in the other overloads.
		/// </summary>
		public virtual void Dispose(object reference, Action action)
		{
			if (!ReferenceEquals(reference, null) && !Equals(reference, string.Empty))
				action.Invoke();
		}

		/// <summary>
		/// Values are disposed before Clear, so the dictionary ends up empty even if some Dispose
		/// calls threw. Those exceptions come back in the list. A null dictionary gives an empty
		/// list.
		/// </summary>
		public virtual IList<Exception> DisposeAndClear<K, T>(IDictionary<K, T> disposables)
			where T : IDisposable
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

			if (ReferenceEquals(disposables, null))
				return new List<Exception>();

			IList<Exception> returnValue = DisposeDisposables(disposables.Values);
			disposables.Clear();

			return returnValue;
		}

		/// <summary>
		/// Dispose(disposable) binds to the params overload as a one-element array. A failure is
		/// therefore logged and collected, the returned list is dropped, and the reference is still
		/// reset to default(T).
		/// </summary>
		public virtual void DisposeAndNull<T>(ref T disposable)
			where T : IDisposable
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeAndNull] called");

			Dispose(disposable);
			disposable = default(T);
		}

		/// <summary>
		/// Like Dispose(params), except failures are only collected in the returned list and are
		/// not written to the error log.
		/// </summary>
		public virtual IList<Exception> DisposeWithNoLogging(params IDisposable[] disposables)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

			return DisposeDisposablesWithNoLogging(disposables);
		}

		protected virtual IList<Exception> DisposeDisposables<T>(IEnumerable<T> disposables)
			where T : IDisposable
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeDisposables] called");

			IList<Exception> returnList = new List<Exception>();

			if (ReferenceEquals(disposables, null))
				return returnList;

			// Items are disposed in enumeration order. A throwing item has its exception recorded,
			// and the loop moves on to the next item.
			foreach (T disposable in disposables)
				SafeDispose(returnList, disposable);

			return returnList;
		}

		protected virtual IList<Exception> DisposeDisposablesWithNoLogging<T>(IEnumerable<T> disposables)
			where T : IDisposable
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeDisposablesWithNoLogging] called");

			IList<Exception> returnList = new List<Exception>();

			if (ReferenceEquals(disposables, null))
				return returnList;

			foreach (T disposable in disposables)
				SafeDisposeWithNoLogging(returnList, disposable);

			return returnList;
		}

		protected virtual void SafeDispose(IList<Exception> returnList, IDisposable disposable)
		{
			try
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[SafeDispose] called");

				if (!ReferenceEquals(disposable, null))
					disposable.Dispose();
			}
			catch (Exception ex)
			{
				// The exception is logged at error level and also added to the list, so the caller
				// receives every failure even when logging is off.
				theLog.Error(ex, ex);
				returnList.Add(ex);
			}
		}

		protected virtual void SafeDisposeWithNoLogging(IList<Exception> returnList, IDisposable disposable)
		{
			try
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[SafeDispose] called");

				if (!ReferenceEquals(disposable, null))
					disposable.Dispose();
			}
			catch (Exception ex)
			{
				returnList.Add(ex);
			}
		}

		#endregion
	}

	#endregion
}
