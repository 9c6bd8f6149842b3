/*
 * Creates queue processors from a thread name, an IThreadFactory and a work delegate. The second
 * overload adds three more arguments: a callback run between retries, a RetryableQueueProcessor
 * handler for when retries are exceeded, and a retry count.
 */
namespace Common.Framework
{
	public interface IQueueProcessorFactory
	{
		IQueueProcessor<TypeToProcess> Create<TypeToProcess>(
			string threadName,
			IThreadFactory threadFactory,
			GenericEventHandler<TypeToProcess> workDelegate)
		where TypeToProcess : class;

		IQueueProcessor<TypeToProcess> Create<TypeToProcess>(
			string threadName,
			IThreadFactory threadFactory,
			GenericEventHandler<TypeToProcess> workDelegate,
			GenericDelegate<TypeToProcess> calledInBetweenRetriesDelegate,
			RetryableQueueProcessor<TypeToProcess>.RetriesExceededHandler retriesExceededHandler,
			int retryCount)
		where TypeToProcess : class;
	}
}
