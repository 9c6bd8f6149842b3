/*
 * Advanced by elapsed time, as int or TimeSpan; IsSet reports its state.
 */
using System;

namespace Common.Framework
{
	public interface IIntervalEvent
	{
		void Increment();
		void Increment(int elapsed);
		void Increment(TimeSpan elapsed);

		bool IsSet { get; }
	}
}
