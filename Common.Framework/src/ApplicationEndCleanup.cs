/*
 * Collects IDisposable objects over the life of the program in a ThreadSafeList owned by one
 * shared static instance. End then hands the whole list to Disposer. Add takes either a single
 * item or a list.
 */
using System;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
	public class ApplicationEndCleanup : IApplicationEndCleanup
	{
		private static ILog    theLog    = new LoggerManager().GetLogger(typeof(ApplicationEndCleanup));
		private static IApplicationEndCleanup theCleanup = new ApplicationEndCleanup();

		private ThreadSafeList<IDisposable> itsDisposableList = new ThreadSafeList<IDisposable>();

		public static IApplicationEndCleanup Instance
		{
			get { return theCleanup; }
		}
		public virtual void Add(IDisposable disposable)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Add] called");

			itsDisposableList.Add(disposable);
		}
		public virtual void Add(IList<IDisposable> disposables)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Add] called");

			// Elements are added one at a time, so duplicates are kept as given.
			disposables.Do(disposable => itsDisposableList.Add(disposable));
		}
		public virtual void End()
		{
			theLog.InfoFormat("[End] called. Will now dispose of IDisposable instances.");

			try
			{
				// The finally block logs the finish line even when Disposer throws. The exception
				// still reaches the caller.
				new Disposer().Dispose<IDisposable>(itsDisposableList);
			}
			finally
			{
				theLog.InfoFormat("[End] finished.");
			}
		}
	}
}
