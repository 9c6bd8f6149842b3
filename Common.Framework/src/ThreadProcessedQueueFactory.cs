/*
 * Factory for ThreadProcessedQueue instances. Each call to Create builds a SimpleQueueProcessor
 * from the queue name, ThreadFactory.Instance and the work delegate. The shared instance is
 * obtained through LazyFactory.Get on a static field.
 */
namespace Common.Framework
{
	using System;
	using Common.Logging;

	[Serializable]
	public class ThreadProcessedQueueFactory
	{
		private static ThreadProcessedQueueFactory theInstance;

		public static ThreadProcessedQueueFactory Instance
		{
			get { return LazyFactory.Get(ref theInstance); }
		}

		public virtual ThreadProcessedQueue<T> Create<T>(string name, GenericEventHandler<T> workDelegate)
		where T : class
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Create] called");
			return new ThreadProcessedQueue<T>(new SimpleQueueProcessor<T>(name, ThreadFactory.Instance, workDelegate));
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(ThreadProcessedQueueFactory));
	}
}
