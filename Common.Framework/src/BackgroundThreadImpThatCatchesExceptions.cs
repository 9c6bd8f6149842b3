/*
 * Exception-catching thread wrapper that lets the base set up the thread from the name and
 * delegate, then marks it as a background thread, which the runtime does not wait for when the
 * process ends. Each constructor only traces and passes its arguments on to the base.
 */
using Common.Logging;
using System.Threading;

namespace Common.Framework
{
	public class BackgroundThreadImpThatCatchesExceptions : ThreadImpThatCatchesExceptions
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(BackgroundThreadImpThatCatchesExceptions));
	
		public BackgroundThreadImpThatCatchesExceptions(string name, ThreadStart threadStart)
			: base(name, threadStart)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[BackgroundThreadImpThatCatchesExceptions(string name, ThreadStart threadStart)] called");
		}

		public BackgroundThreadImpThatCatchesExceptions(string name, ParameterizedThreadStart threadStart)
			: base(name, threadStart)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[BackgroundThreadImpThatCatchesExceptions(string name, ParameterizedThreadStart threadStart)] called");
		}

		internal BackgroundThreadImpThatCatchesExceptions(Thread thread) : base(thread)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[BackgroundThreadImpThatCatchesExceptions(Thread thread)] called");
		}

		#region Overrides of ThreadImpThatCatchesExceptions

		protected override void Initialize(string name, ThreadStart threadStart)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");

			base.Initialize(name, threadStart);
			// Runs after base.Initialize has taken the name and delegate; as a background thread
			// it is stopped when the last foreground thread of the process ends.
			Thread.IsBackground = true;
		}

		protected override void Initialize(string name, ParameterizedThreadStart threadStart)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");

			base.Initialize(name, threadStart);
			// Same background marking as above, for the parameterized delegate.
			Thread.IsBackground = true;
		}

		#endregion
	}
}
