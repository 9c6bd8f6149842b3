/*
 * Wraps a thread behind an interface. Callers can read its name and state, set its priority, start
 * it with or without a parameter, join it with or without a timeout, sleep and abort it.
 */
using System;

namespace Common.Framework
{
	public interface IThread
	{
		string Name { get; }
		System.Threading.ThreadPriority Priority { get; set; }
		System.Threading.ThreadState ThreadState { get; }

		void Abort();
		void Join();
		bool Join(int millisecondsTimeout);
		bool Join(TimeSpan timeout);
		void Sleep(int millisecondsTimeout);
		void Start();
		void Start(object parameter);
	}
}
