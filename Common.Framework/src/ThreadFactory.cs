/*
 * Creates and starts named threads wrapped as IThread, either in plain form or in a form built on
 * ThreadImpThatCatchesExceptions. Each Start or StartSafe overload without a priority calls the
 * matching overload with ThreadPriority.Normal. The overloads with a priority create the thread,
 * set Priority and then start it, passing a parameter where one is given. Typed GenericDelegate<T>
 * callbacks are adapted to ParameterizedThreadStart by an anonymous method that casts the state
 * object back to T. Instance returns the factory registered in ApplicationContext rather than
 * creating one.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class ThreadFactory : IThreadFactory
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (ThreadFactory));

		#endregion

		#region Constructors

		public ThreadFactory()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ThreadFactory] called");
		}

		#endregion

		#region Properties

		public virtual IThread CurrentThread
		{
			// Each read wraps the calling thread in a new ThreadImp, so two reads don't return the
			// same wrapper object.
			get { return new ThreadImp(Thread.CurrentThread); }
		}

		public static IThreadFactory Instance
		{
			// Returns whatever IThreadFactory is registered in ApplicationContext, which need not
			// be a ThreadFactory.
			get { return ApplicationContext.Instance.GetItem<IThreadFactory>(); }
		}

		#endregion

		#region Others

		/// <summary>
		/// The Create methods return threads that are not started, and the caller must start them.
		/// The Start methods below start the thread at once and keep no reference to it.
		/// </summary>
		public virtual IThread Create(string threadName, ThreadStart methodToCall)
		{
			return new ThreadImp(threadName, methodToCall);
		}

		public virtual IThread Create(string threadName, ParameterizedThreadStart methodToCall)
		{
			return new ThreadImp(threadName, methodToCall);
		}

		public virtual IThread CreateSafe(string threadName, ThreadStart methodToCall)
		{
			return 
				new ThreadImpThatCatchesExceptions(threadName, methodToCall);
		}

		public virtual IThread CreateSafe(string threadName, ParameterizedThreadStart methodToCall)
		{
			return 
				new ThreadImpThatCatchesExceptions(threadName, methodToCall);
		}

		public virtual void Start(string threadName, ThreadStart methodToCall)
		{
			Start(threadName, methodToCall, ThreadPriority.Normal);
		}

		public virtual void Start(string threadName, ThreadStart methodToCall, ThreadPriority priority)
		{
			IThread thread = Create(threadName, methodToCall);
			// Priority is set before Start, so the thread runs at that priority from the
			// beginning.
			thread.Priority = priority;

			thread.Start();
		}

		public virtual void Start(string threadName, ParameterizedThreadStart methodToCall, object parameter)
		{
			Start(threadName, methodToCall, parameter, ThreadPriority.Normal);
		}

		public virtual void Start(string threadName, ParameterizedThreadStart methodToCall, object parameter,
		                          ThreadPriority priority)
		{
			IThread thread = Create(threadName, methodToCall);
			thread.Priority = priority;

			thread.Start(parameter);
		}

		public virtual void Start<T>(string threadName, GenericDelegate<T> methodToCall, T parameter)
		{
			Start(threadName, methodToCall, parameter, ThreadPriority.Normal);
		}

		public virtual void Start<T>(string threadName, GenericDelegate<T> methodToCall, T parameter, 
			ThreadPriority priority)
		{
			// Example: Start<int>("w", f, 5) boxes 5 into the state object, and the cast unboxes
			// it back to 5 before f is called on the new thread.
			IThread thread = 
				Create(threadName, delegate(object state) { methodToCall((T) state); });

			thread.Priority = priority;
			thread.Start(parameter);
		}

		public virtual void StartSafe(string threadName, ThreadStart methodToCall)
		{
			StartSafe(threadName, methodToCall, ThreadPriority.Normal);
		}

		public virtual void StartSafe(string threadName, ThreadStart methodToCall, ThreadPriority priority)
		{
			// Same sequence as Start, but the thread is built through CreateSafe.
			IThread thread = CreateSafe(threadName, methodToCall);
			thread.Priority = priority;

			thread.Start();
		}

		public virtual void StartSafe(string threadName, ParameterizedThreadStart methodToCall, object parameter)
		{
			StartSafe(threadName, methodToCall, parameter, ThreadPriority.Normal);
		}

		public virtual void StartSafe(string threadName, ParameterizedThreadStart methodToCall, object parameter, 
			ThreadPriority priority)
		{
			IThread thread = CreateSafe(threadName, methodToCall);
			thread.Priority = priority;

			thread.Start(parameter);
		}

		public virtual void StartSafe<T>(string threadName, GenericDelegate<T> methodToCall, T parameter)
		{
			StartSafe(threadName, methodToCall, parameter, ThreadPriority.Normal);
		}

		public virtual void StartSafe<T>(string threadName, GenericDelegate<T> methodToCall, T parameter, 
			ThreadPriority priority)
		{
			// Uses the same cast adapter as Start<T>, but builds the thread through CreateSafe.
			IThread thread = 
				CreateSafe(threadName, delegate(object state) { methodToCall((T) state); });

			thread.Priority = priority;
			thread.Start(parameter);
		}

		#endregion
	}
}
