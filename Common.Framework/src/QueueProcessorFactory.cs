/*
 * Builds queue processors for reference types: the short overload returns a SimpleQueueProcessor,
 * and the overload with retry arguments returns a RetryableQueueProcessor. The factory holds no
 * state, so one instance can serve any number of Create calls.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
  /// <summary>
  /// QueueProcessorFactory.cs allows us to get
  ///  an IQueueProcessor and control the thread
  ///  to process items that comprise the objects the
  ///  thread is to process.
  /// </summary>
  [Serializable]
  public class QueueProcessorFactory : IQueueProcessorFactory
  {
    /// <summary>
    /// A static logger shared by all instances; the Create methods only write trace entries through
    /// it.
    /// </summary>
    private static ILog theLog = new LoggerManager().GetLogger(typeof(QueueProcessorFactory));

    #region IQueueProcessorFactory members...

    /// <summary>
    /// Create without retry
    /// </summary>
    public IQueueProcessor<TypeToProcess> Create<TypeToProcess>(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate) where TypeToProcess : class
    {
      // Log
      if (theLog.IsTraceEnabled) theLog.Trace("[Create<TypeToProcess>(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate) where TypeToProcess : class] called");

      // Nothing here checks threadName, threadFactory or workDelegate; they are passed to the
      // processor unchanged, and the class constraint carries over to the processor type.
      return new SimpleQueueProcessor<TypeToProcess>(threadName, threadFactory, workDelegate);
    }

    /// <summary>
    /// Create with retry
    /// </summary>
    public IQueueProcessor<TypeToProcess> Create<TypeToProcess>(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate, GenericDelegate<TypeToProcess> calledInBetweenRetriesDelegate, RetryableQueueProcessor<TypeToProcess>.RetriesExceededHandler retriesExceededHandler, int retryCount) where TypeToProcess : class
    {
      // Log
      if (theLog.IsTraceEnabled) theLog.Trace("[Create<TypeToProcess>(string threadName, IThreadFactory threadFactory, GenericEventHandler<TypeToProcess> workDelegate, GenericDelegate<TypeToProcess> calledInBetweenRetriesDelegate, RetryableQueueProcessor<TypeToProcess>.RetriesExceededHandler retriesExceededHandler, int retryCount) where TypeToProcess : class] called");

      // The arguments reach the constructor in the order they arrive. How retryCount, the
      // between-retries delegate and the exceeded handler are used is decided by
      // RetryableQueueProcessor, not here.
      return new RetryableQueueProcessor<TypeToProcess>(threadName, threadFactory, workDelegate, calledInBetweenRetriesDelegate, retriesExceededHandler, retryCount);
    }
    #endregion
  }
}
