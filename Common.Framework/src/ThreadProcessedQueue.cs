using System;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// A queue that is processed in a separate thread as objects are placed into the queue.
	/// </summary>
	/// <typeparam name="TTypeToPassToProcessing">The type of object to process</typeparam>
	public class ThreadProcessedQueue<TTypeToPassToProcessing>: IDisposable where TTypeToPassToProcessing: class
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ThreadProcessedQueue<TTypeToPassToProcessing>));

		private QueueProcessorBase<TTypeToPassToProcessing> itsQueueProcessor;

		public ThreadProcessedQueue(QueueProcessorBase<TTypeToPassToProcessing> queueProcessor)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"ThreadProcessedQueue(IQueueProcessor<TTypeToPassToProcessing> queueProcessor) called");
			// A processor is required, since Add and Dispose use it without further checks.
			if (ReferenceEquals(queueProcessor, null))
				throw new ArgumentNullException("queueProcessor");

			itsQueueProcessor = queueProcessor;
		}
		/// <summary>
		/// Adds the specified object to the queue
		/// </summary>
		/// <param name="dataToProcess">The TTypeToPassToProcessing object to add. It cannot be null.</param>
		public virtual void Add(TTypeToPassToProcessing dataToProcess)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"Add(TTypeToPassToProcessing dataToProcess) called");

			// Null items are refused before they reach the processor.
			if (ReferenceEquals(dataToProcess, null))
				throw new ArgumentNullException("dataToProcess");

			itsQueueProcessor.Add(dataToProcess);
		}
		/// <summary>
		/// Deletes the dispose instance.
		/// </summary>
		public void Dispose()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Dispose()] called");

			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool isDisposing)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Dispose(bool isDisposing)] called");

			// Managed objects, including the processor, are touched only on the explicit dispose
			// path.
			if (isDisposing) 
				DisposeManagedResources();

			DisposeUnmanagedResources();
		}
		protected virtual void DisposeManagedResources()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[DisposeManagedResources] called");

			// Disposing the queue disposes the processor, so it should not be shared with another
			// queue.
			new Disposer().Dispose(new IDisposable[] { itsQueueProcessor });
		}
		protected virtual void DisposeUnmanagedResources()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[DisposeUnmanagedResources] called");
		}
	}
}
