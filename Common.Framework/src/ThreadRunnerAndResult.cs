/*
 * Runs a function on a thread from an IThreadFactory and keeps its outcome for polling. Result
 * holds the return value, Exception holds anything thrown, and IsFinished turns true after either.
 * Call Start once, then read Result or Exception only after IsFinished is true.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	public class ThreadRunnerAndResult<T, R>
	{
		private readonly IThreadFactory itsThreadFactory;
		private readonly ILog itsLog = new LoggerManager().GetLogger(typeof(ThreadRunnerAndResult<T, R>));

		private readonly T        itsParameter;
		private readonly Func<T, R> itsFunc;
		private readonly string   itsThreadName;
		/// <summary>
		/// Volatile and set last, so a reader that sees true also sees the result or exception
		/// written before it.
		/// </summary>
		private volatile bool     itsIsFinished;
		private          R      itsResult;
		private          Exception itsException;

		public ThreadRunnerAndResult(IThreadFactory threadFactory, T parameter, Func<T, R> func, string threadName = null)
		{
			if (itsLog.IsTraceEnabled)
				itsLog.Trace(@"[ThreadRunnerAndResult] called");

			if (ReferenceEquals(threadFactory, null)) throw new ArgumentNullException("threadFactory");
			// A non-nullable value type T never fails this check.
			if (ReferenceEquals(parameter, null))   throw new ArgumentNullException("parameter");
			if (ReferenceEquals(func, null)) throw new ArgumentNullException("func");

			itsThreadFactory = threadFactory;
			itsParameter     = parameter;
			itsFunc          = func;
			itsThreadName    = threadName;
		}
		public virtual Exception Exception
		{
			get { return itsException; }
		}
		public virtual bool IsFinished
		{
			get { return itsIsFinished; }
		}
		public virtual R Result
		{
			get { return itsResult; }
		}
		public virtual void Start()
		{
			CreateThread().Start();
		}
		protected virtual IThread CreateThread()
		{
			// A null or whitespace name falls back to the runtime type name, such as
			// ThreadRunnerAndResult`2.
			string threadName = string.IsNullOrWhiteSpace(itsThreadName) ? GetType().Name : itsThreadName;

			return itsThreadFactory.Create( threadName, InternalStart );
		}
		protected virtual void InternalStart()
		{
			if (itsLog.IsTraceEnabled)
				itsLog.Trace(@"[InternalStart] called");

			try
			{
				itsResult = itsFunc(itsParameter);
			}
			catch (Exception e)
			{
				// The exception is caught so the worker thread ends normally. The caller finds it
				// in Exception, and Result stays default(R).
				itsLog.Error(@"", e);
				itsException = e;
			}
			finally
			{
				itsIsFinished = true;
			}
		}
	}
}
