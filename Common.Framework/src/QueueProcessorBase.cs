/*
 * Runs a background worker that takes items off a WaitableQueue and hands each one to the abstract
 * DoWorkInternal. The first Add creates the worker thread through the injected IThreadFactory, and
 * that thread runs DoWork, which keeps calling ProcessQueue while ShouldContinueWork is true. An
 * exception from one item is logged and the loop goes on, whereas a ThreadAbortException ends the
 * loop. Dispose aborts the worker and then disposes the queue.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
    public abstract class QueueProcessorBase<TypeToProcess> : IQueueProcessor<TypeToProcess> where TypeToProcess : class
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(QueueProcessorBase<TypeToProcess>));

        private string itsThreadName;

        private IThreadFactory itsThreadFactory;

        private WaitableQueue<TypeToProcess> itsProcessingQueue = new WaitableQueue<TypeToProcess>();

        private GenericEventHandler<TypeToProcess> itsWorkDelegate;

        private IThread itsProcessingThread;

        private SynchronizationLockObject itsCreateProcessingThreadLockObject = new SynchronizationLockObject("CreateProcessingThread");

        /// <summary>
        /// Set true just before the worker is created and false on Dispose. The worker loop checks
        /// it before each item.
        /// </summary>
        private bool itsShouldContinueWork = false;

        protected QueueProcessorBase(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("QueueProcessorBase(string threadName, IThreadFactory threadFactory, GenericEventHandler<TTypeToPassToProcessing> workDelegate) called");
            if (string.IsNullOrEmpty(threadName)) throw new ArgumentException("threadName cannot be null or empty");
            if (ReferenceEquals(threadFactory, null)) throw new ArgumentNullException("threadFactory");
            if (ReferenceEquals(workDelegate, null)) throw new ArgumentNullException("workDelegate");
            itsThreadName = threadName;
            itsThreadFactory = threadFactory;
            itsWorkDelegate = workDelegate;
        }

        public virtual int Count
        {
            get { return ProcessingQueue.Count; }
        }

        public virtual void Add(TypeToProcess obj)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");
            // The item is queued before the thread check, so the worker started below finds it
            // waiting.
            ProcessingQueue.Enqueue(obj);

            // Checked once without the lock for the common case of a running worker, then again
            // inside the lock so that two concurrent first Adds create only one thread.
            if (ReferenceEquals(itsProcessingThread, null))
            {
                using (new SynchronizationLock(itsCreateProcessingThreadLockObject))
                {
                    if (ReferenceEquals(itsProcessingThread, null))
                    {
                        // Set before Start so the new thread's loop does not exit on its first
                        // check.
                        ShouldContinueWork = true;
                        itsProcessingThread = itsThreadFactory.Create(ThreadName, DoWork);
                        itsProcessingThread.Start();
                    }
                }
            }
        }

        public void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Dispose() called");
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual WaitableQueue<TypeToProcess> ProcessingQueue
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ProcessingQueue] getter called");
                return itsProcessingQueue;
            }
        }

        protected virtual IThread ProcessingThread
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ProcessingThread] getter called");
                return itsProcessingThread;
            }
            set
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ProcessingThread] called");
                itsProcessingThread = value;
            }
        }

        protected virtual bool ShouldContinueWork
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ShouldContinueWork] getter called");
                return itsShouldContinueWork;
            }
            set
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ShouldContinueWork] setter called");
                itsShouldContinueWork = value;
            }
        }

        protected virtual IThreadFactory ThreadFactory
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ThreadFactory] getter called");
                return itsThreadFactory;
            }
        }

        protected virtual string ThreadName
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ThreadName] getter called");
                return itsThreadName;
            }
        }

        protected virtual GenericEventHandler<TypeToProcess> WorkDelegate
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[WorkDelegate] getter called");
                return itsWorkDelegate;
            }
        }

        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Dispose(bool isDisposing) called");
            // There is nothing to stop if no item was ever added or an earlier Dispose already
            // cleared the worker.
            if (!ReferenceEquals(ProcessingThread, null))
            {
                try
                {
                    ProcessingThread.Abort();
                }
                catch (ThreadAbortException ex)
                {
                    if (theLog.IsInfoEnabled) theLog.InfoFormat("[Dispose] resetting thread-abort from: {0}", ex);
                    // If the abort is raised in this very thread, ResetAbort cancels it, so
                    // disposal goes on and the queue below is still disposed.
                    Thread.ResetAbort();
                }
                finally
                {
                    // Cleared whatever happens, so a later Add starts a fresh worker, and a worker
                    // that disposed its own processor leaves its loop.
                    ProcessingThread = null;
                    ShouldContinueWork = false;
                }
            }

            // The queue is disposed on every Dispose call, whether or not a worker was running.
            new Disposer().Dispose(ProcessingQueue);
        }

        protected virtual void DoWork()
        {
            try
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[DoWork] called");
                // ShouldContinueWork is read before each item, so clearing it stops the loop only
                // after the current ProcessQueue call returns.
                while (ShouldContinueWork)
                    ProcessQueue();
            }
            catch (ThreadAbortException ex)
            {
                // Without ResetAbort the runtime raises the abort again when this catch ends, so
                // the thread still terminates. The catch only logs it.
                if (theLog.IsDebugEnabled) theLog.DebugFormat("[DoWork] not resetting thread-abort from: {0}", ex);
            }
        }

        protected virtual void ProcessQueue()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ProcessQueue] called");
            var theObjectToProcess = ProcessingQueue.Dequeue();
            try
            {
                DoWorkInternal(theObjectToProcess);
            }
            catch (ThreadAbortException)
            {
                // Rethrown so that an abort during the work reaches DoWork and ends the loop,
                // instead of being logged below as an item failure.
                throw;
            }
            catch (Exception ex)
            {
                // Any other failure is only logged, so one bad item does not stop the worker. The
                // item is not requeued.
                if (theLog.IsErrorEnabled) theLog.ErrorFormat("[ProcessQueue] processing an item failed: {0}", ex);
            }
        }

        /// <summary>
        /// Called on the worker thread once for each dequeued item. Subclasses decide what
        /// processing means.
        /// </summary>
        protected abstract void DoWorkInternal(TypeToProcess objectToProcess);
    }
}
