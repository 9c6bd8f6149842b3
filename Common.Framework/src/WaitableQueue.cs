using System;
using System.Collections.Generic;

namespace Common.Framework
{
	/// <summary>
	/// A series of statements that allow queuing (enqueueing) and waitable
	/// dequeuing of objects.
	/// </summary>
	public class WaitableQueue<T> : IDisposable, IQueue<T>
	{
		/// <summary>
		/// A thread-safe FIFO in which Dequeue blocks while the queue is empty.
		/// </summary>
		public WaitableQueue()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[WaitableQueue] called");
		}

		public virtual Int32 Count
		{
			get
			{
				using(new SynchronizationLock(itsQueueLockObject))
				{
					return itsQueue.Count;
				}
			}
		}

		/// <summary>
		/// Removes all items from the queue.
		/// </summary>
		public virtual void Clear()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Clear] called");
			
			using(new SynchronizationLock(itsQueueLockObject))
			{
				itsQueue.Clear();
			}
		}

		public virtual Boolean Contains(T item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Contains] called");
			
			using(new SynchronizationLock(itsQueueLockObject))
			{
				return itsQueue.Contains(item);
			}
		}

		/// <summary>
		/// Retrieves and removes an item from the bottom of the queue. If no item is
		/// present on the queue, it will wait until one is available.
		/// </summary>
		public virtual T Dequeue()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dequeue] called");
			
			// The lock is released before waiting, or Enqueue could never add an item and send the
			// signal.
			using (new SynchronizationLock(itsQueueLockObject))
			{
				if (itsQueue.Count > 0)
				{
					T item = itsQueue.Dequeue();
					// Pass the wake-up on while items remain, as merged signals can leave a waiter asleep.
					if (itsQueue.Count > 0) Signal.Signal();
					return item;
				}
			}

			// The signal resets automatically, so with several waiters one item wakes only one of
			// them. The retry loops back if another thread took the item first. A failed wait
			// means the queue was disposed, and no item can arrive any more.
			if (!Signal.WaitForSignal()) throw new ObjectDisposedException(GetType().Name);
			// Each empty wake-up adds a stack frame. A long run of lost races deepens the
			// recursion.
			return Dequeue();
		}

		public void Dispose()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");
			
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		public virtual void Enqueue(T data)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Enqueue] called");
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[Enqueue] {0}", data);
			
			using(new SynchronizationLock(itsQueueLockObject))
			{
				itsQueue.Enqueue(data);
			}
			
			// Signaled after the lock is released, so a woken consumer can take the lock at once.
			Signal.Signal();
		}
		
		protected virtual IWorkSignal Signal
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Signal] called");
				
				// Lazily created with double-checked locking, so only one signal is ever made.
				if (ReferenceEquals(itsSignal, null))
	            {
	            	using(new SynchronizationLock(itsSignalLockObject))
					{
	            		if (ReferenceEquals(itsSignal, null)) itsSignal = new AutomaticallyResetWorkSignal();
					}
	            }

	            return itsSignal;
			}
		}

		protected virtual void Dispose(Boolean isDisposing)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");
			
			if (isDisposing) DisposeManagedResources();
			DisposeUnmanagedResources();
		}

		protected virtual void DisposeManagedResources()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");
			
			// Only the signal holds a resource. Items still queued are not disposed.
			if (!ReferenceEquals(itsSignal, null)) itsSignal.Dispose();
		}

		protected virtual void DisposeUnmanagedResources()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
		}

        IWorkSignal itsSignal;
		
		readonly Queue<T> itsQueue = new Queue<T>();
		readonly SynchronizationLockObject itsQueueLockObject = new SynchronizationLockObject("itsQueue");
		readonly SynchronizationLockObject itsSignalLockObject = new SynchronizationLockObject("itsSignal");

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(WaitableQueue<T>));
	}
}
