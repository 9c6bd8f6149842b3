/*
 * Queues work items for pooled execution, with typed overloads for zero to two arguments, plus a
 * delayed variant.
 */
using System;
using System.Threading;

namespace Common.Framework
{
	public interface IThreadPool
	{
		void Queue(WaitCallback callBack, object state);
		void Queue(WaitCallback callBack);
		void Queue(Action callBack);
		void Queue<T>(Action<T> callBack, T state);
		void Queue<T, U>(Action<T, U> callBack, T argument1, U argument2);
		void QueueScheduledWorkItem(WaitCallback callBack, object state, int wait);
	}
}
