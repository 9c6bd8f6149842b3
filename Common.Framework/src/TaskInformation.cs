/*
 * Accumulates a named task's total run count and total ticks, which callers feed through Record.
 * Updates use Interlocked.Add, so concurrent Record calls don't lose increments. The copy
 * constructor copies another instance's name and totals.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class TaskInformation
	{
		private string itsName;
		private long   itsCount;
		private long   itsTicks;

		private static ILog theLog = new LoggerManager().GetLogger(typeof(TaskInformation));

		public TaskInformation(string name)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[TaskInformation] called");

			itsName = name;
		}
		public TaskInformation(TaskInformation taskInformation)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[TaskInformation] called");

			itsName  = taskInformation.Name;
			itsCount = taskInformation.Count;
			itsTicks = taskInformation.Ticks;
		}
		public virtual long Count
		{
			get { return itsCount; }
		}
		public virtual string Name
		{
			get { return itsName; }
		}
		public virtual long Ticks
		{
			get { return itsTicks; }
		}
		public virtual void Record(long ticks, int count = 1)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Record] called");

			UpdateTaskInformation(ticks, count);

			if (!theLog.IsInfoEnabled)
				return;

			// The zero guard avoids dividing by zero. For example, 3 records totalling 900 ticks
			// give an average of 300. The debug line shows this call's count and ticks beside the
			// running average.
			long averageTicks = itsCount > 0 ? itsTicks / itsCount : 0;

			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[{0}] Count: {1}; Ticks: {2}; Average: {3}", itsName, count, ticks, averageTicks);
		}
		protected virtual void UpdateTaskInformation(long ticks, int count)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[UpdateTaskInformation] called");

			Interlocked.Add(ref itsCount, count);
			Interlocked.Add(ref itsTicks, ticks);
		}
	}
}
