#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using Common.Logging;

#endregion Using

namespace Common.Framework
{
	/// <summary>
	/// Derivation of common QueueProcessorBase delegate which performs work for items on the queue.
	/// This class exists to aid dealing with transient exceptions on a background thread by setting
	/// a retry count.  Using retries, it is possible to set up some common infrastructure in order to
	/// requeue failures to be reprocessed.  Seems like a decent solution when a request can be 
	/// satisfied eventually in the future.
	/// </summary>
	/// <typeparam name="TypeToProcess">
	/// Object type of work item in the queue.
	/// </typeparam>
	public class RetryableQueueProcessor<TypeToProcess> : QueueProcessorBase<TypeToProcess> where TypeToProcess : class
	{
		#region Class Data

		/// <summary>
		/// The number of extra attempts after the first failure, never negative. With 2, the work
		/// delegate runs at most 3 times.
		/// </summary>
		private int itsRetryCount;
		private GenericDelegate<TypeToProcess> itsCalledInBetweenRetriesDelegate;
		private RetriesExceededHandler itsRetriesExceededDelegate;

		#endregion Class Data

		#region Statics

		/// <summary>
		/// Called once per item after every attempt has failed. It receives the item, the live
		/// processing queue so it can requeue or inspect it, and the failures keyed by attempt
		/// index from 0. sessionExceptionLst may be null when no between-retries call failed.
		/// </summary>
		public delegate void RetriesExceededHandler(
			TypeToProcess errorItem,
			WaitableQueue<TypeToProcess> remainingItems,
			IDictionary<int, Exception> workExceptionLst, IDictionary<int, Exception> sessionExceptionLst);

		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(RetryableQueueProcessor<>));

		#endregion Statics

		#region Methods

		/// <summary>
		/// Standard constructor for RetryableQueueProcessor.
		/// </summary>
		/// <param name="threadName">
		/// Unique name corresponding to the thread.
		/// </param>
		/// <param name="threadFactory">
		/// Factory to create background thread to implement queue processing.
		/// </param>
		/// <param name="workDelegate">
		/// GenericEventHandler<T> delegate which will be called with each event instance [T] in the queue.
		/// </param>
		/// <param name="calledInBetweenRetriesDelegate">
		/// In the event that the workDelegate throws an exception which should cause a retry of the work 
		/// to occur the <see cref="calledInBetweenRetriesDelegate"/> is call to allow for any setup which
		/// should occur before retrying the work.
		/// </param>
		/// <param name="retriesExceededHandler">
		/// This handler is called when retries are exceeded.
		/// </param>
		/// <param name="retryCount">
		/// The number of retries to perform in the event an exception occurrs.  <see cref="calledInBetweenRetriesDelegate"/> is called
		/// before each retry.  In other words, the workDelegate will only be called [1..retry_count + 1] number of times.
		/// </param>
		/// <exception cref="ArgumentException">
		/// Generated when the retryCount is less than 0.
		/// </exception>
		/// <exception cref="ArgumentNullException">
		/// Generated when the calledInBetweenRetriesDelegate or retriesExceededHandler is null.
		/// </exception>
		/// <seealso cref="QueueProcessorBase{T}"/>
		/// <seealso cref="WaitableQueue{T}"/>
		/// <seealso cref="GenericEventHandler{T}"/>
		public RetryableQueueProcessor(string threadName, IThreadFactory threadFactory,
			GenericEventHandler<TypeToProcess> workDelegate,
			GenericDelegate<TypeToProcess> calledInBetweenRetriesDelegate,
			RetriesExceededHandler retriesExceededHandler,
			int retryCount) :
			base(threadName, threadFactory, workDelegate)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("RetryableQueueProcessor(string threadName, IThreadFactory threadFactory, GenericEventHandler<TTypeToPassToProcessing> workDelegate, MethodInvokerDelegate calledInBetweenRetriesDelegate, int retry_count) called");

			// Both delegates are called without null checks later, so they are required here.
			if (ReferenceEquals(calledInBetweenRetriesDelegate, null))
				throw new ArgumentNullException("calledInBetweenRetriesDelegate");

			if (ReferenceEquals(retriesExceededHandler, null))
				throw new ArgumentNullException("retriesExceededHandler");

			// Zero is allowed and means one attempt with no retries and no between-retries call.
			if (retryCount < 0)
				throw new ArgumentException("retryCount cannot be < 0");

			itsCalledInBetweenRetriesDelegate = calledInBetweenRetriesDelegate;
			itsRetriesExceededDelegate = retriesExceededHandler;
			itsRetryCount = retryCount;

		}

		/// <summary>
		/// This method is invoked from QueueProcessorBase<T> each time there is an event which is to be handled on the queue.
		/// This method is overwritten from QueueProcessorBase.
		/// </summary>
		/// <param name="objectToProcess">
		/// A generic object which is processed during this call, an enqueued event is being dealt with.
		/// </param>
		/// <remarks>
		/// As opposed to its parent class, this method will invoke the DoRetryableWork which will perform retries on any exceptions thrown.
		/// </remarks>
		protected override void DoWorkInternal(TypeToProcess objectToProcess)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[DoWorkInternal] called");

			IDictionary<int, Exception> workExceptionLst;
			IDictionary<int, Exception> sessionExceptionLst;

			// The handler runs only when every attempt failed. On success, exceptions from earlier
			// attempts are dropped and never reported.
			if (!DoRetryableWork(objectToProcess, out workExceptionLst, out sessionExceptionLst))
			{
				if (theLog.IsDebugEnabled)
					theLog.Debug("[DoWork] retries exceeded");

				// Any exception from the handler is not caught here and propagates to
				// QueueProcessorBase.
				itsRetriesExceededDelegate(objectToProcess, ProcessingQueue, workExceptionLst, sessionExceptionLst);
			}
		}

		/// <summary>
		/// GetObjectToProcessString
		/// </summary>
		/// <remarks>
		/// Returns a string form of the objectToProcess.
		/// </remarks>
		/// <param name="objectToProcess">
		/// Object of type TypeToProcess passed by the QueueProcessor for work.
		/// </param>
		/// <returns>
		/// String
		/// </returns>
		protected virtual string GetObjectToProcessString(TypeToProcess objectToProcess)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[GetObjectToProcessString] called");

			// Log messages call this for each failure, so a null item must not throw here.
			if (ReferenceEquals(objectToProcess, null))
				return string.Empty;

			return objectToProcess.ToString();
		}

		/// <summary>
		/// DoRetryableWork implements a do while loop around a try/catch block which calls WorkDelegate. 
		/// interally.  When we encounter an exception we call the <see cref="itsCalledInBetweenRetriesDelegate"/>
		/// to allow for any work to transpire before the next retry.
		/// </summary>
		/// <param name="objectToProcess"></param>
		/// <returns></returns>
		protected virtual bool DoRetryableWork(TypeToProcess objectToProcess,
			out IDictionary<int, Exception> workExceptionLst, out IDictionary<int, Exception> sessionExceptionLst)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[DoRetryableWork] called");

			// Both lists stay null until their first failure, so on a fully failed run either can
			// still be null.
			workExceptionLst = null;
			sessionExceptionLst = null;

			// retries counts down from itsRetryCount to 0, and the loop body runs itsRetryCount +
			// 1 times.
			int retries = itsRetryCount;
			int attemptIndex;

			do
			{

				// Attempt index starting at 0. With itsRetryCount = 2, retries is 2, 1, 0, giving
				// indexes 0, 1, 2.
				attemptIndex = itsRetryCount - retries;

				try
				{
					WorkDelegate(objectToProcess);
					// The first successful attempt ends the loop at once, and no later attempt or
					// between-retries call happens.
					return true;
				}
				catch (Exception fx)
				{
					//generically catch the exception
					theLog.Warn("Exception was thrown during delegate invocation while processing " + GetObjectToProcessString(objectToProcess), fx);

					if (ReferenceEquals(workExceptionLst, null))
						workExceptionLst = new Dictionary<int, Exception>();

					// Each attempt writes its own index, so entries are never overwritten.
					workExceptionLst[attemptIndex] = fx;

					// The between-retries call is skipped after the last attempt, since no retry
					// follows it.
					if (retries > 0)
					{
						try
						{
							//give the caller an opportunity to perform any steps in between retries
							itsCalledInBetweenRetriesDelegate(objectToProcess);
						}
						catch (Exception fx2)
						{
							//generically catch the exception
							theLog.Warn("Exception was thrown in session establishment delegate while processing " + GetObjectToProcessString(objectToProcess), fx2);

							//create the dictionary as required and store off the inner exception
							if (ReferenceEquals(sessionExceptionLst, null))
								sessionExceptionLst = new Dictionary<int, Exception>();

							// A failure in the between-retries call is recorded under the index of
							// the attempt that just failed, and the next attempt still runs.
							sessionExceptionLst[attemptIndex] = fx2;
						}
					}
				}

			} while (--retries >= 0);

			// Reached only when all itsRetryCount + 1 attempts threw.
			return false;
		}

		#endregion Methods

	}
}
