/*
 * A queue processor that won't queue an item already waiting in its queue, and that lets callers
 * drop all pending items with Clear.
 */
#region usings

using System;
using Common.Logging;

#endregion

namespace Common.Framework
{
	public class ClearableQueueProcessor<TypeToProcess> : SimpleQueueProcessor<TypeToProcess>
		where TypeToProcess : class
	{
		#region Class Data

		private static ILog theLog =
			new LoggerManager().GetLogger(typeof (ClearableQueueProcessor < >));

		#endregion

		#region Constructors

		public ClearableQueueProcessor(string threadName, IThreadFactory threadFactory,
		                               GenericEventHandler<TypeToProcess> workDelegate)
			: base(threadName, threadFactory, workDelegate)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ClearableQueueProcessor] called");
		}

		#endregion

		#region Others

		public override void Add(TypeToProcess obj)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");

			// An object already present in ProcessingQueue is ignored without any error or return
			// value.
			if (!ProcessingQueue.Contains(obj))
				base.Add(obj);
		}

		public virtual void Clear()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Clear] called");

			ProcessingQueue.Clear();
		}

		#endregion
	}
}
