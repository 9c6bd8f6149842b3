/*
 * Disposable, contravariant processor that accepts reference-type items and reports a count.
 */
using System;
using Common.Framework;

namespace Common.Framework
{
	public interface IQueueProcessor<in TypeToProcess> : IDisposable 
		where TypeToProcess : class
	{
		void Add( TypeToProcess obj );

		int Count { get; }
	}
}
