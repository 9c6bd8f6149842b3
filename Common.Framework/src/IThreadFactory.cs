/*
 * Builds IThread instances from delegates. Create returns the thread as an IThread, while Start
 * launches it and returns nothing to the caller. Each Start form is repeated with an extra
 * ThreadPriority argument. Every Create and Start form has a Safe twin with the same parameters.
 * CurrentThread exposes the calling thread through the same interface.
 */
using System.Threading;

namespace Common.Framework
{
	public interface IThreadFactory
	{
		IThread Create(string threadName, ThreadStart methodToCall);
		IThread Create(string threadName, ParameterizedThreadStart methodToCall);
		IThread CreateSafe(string threadName, ThreadStart methodToCall);
		IThread CreateSafe(string threadName, ParameterizedThreadStart methodToCall);
		IThread CurrentThread { get; }
		void Start(string threadName, ThreadStart methodToCall);
		void Start(string threadName, ParameterizedThreadStart methodToCall, object parameter);
		/// <summary>
		/// The generic overload keeps the parameter typed as T, instead of passing it as object the
		/// way ParameterizedThreadStart requires.
		/// </summary>
		void Start<T>(string threadName, GenericDelegate<T> methodToCall, T parameter);
		void Start(string threadName, ThreadStart methodToCall, ThreadPriority priority);
		void Start(string threadName, ParameterizedThreadStart methodToCall, object parameter, ThreadPriority priority);
		void Start<T>(string threadName, GenericDelegate<T> methodToCall, T parameter, ThreadPriority priority);
		void StartSafe(string threadName, ThreadStart methodToCall);
		void StartSafe(string threadName, ParameterizedThreadStart methodToCall, object parameter);
		void StartSafe<T>(string threadName, GenericDelegate<T> methodToCall, T parameter);
		void StartSafe(string threadName, ThreadStart methodToCall, ThreadPriority priority);
		void StartSafe(string threadName, ParameterizedThreadStart methodToCall, object parameter, ThreadPriority priority);
		void StartSafe<T>(string threadName, GenericDelegate<T> methodToCall, T parameter, ThreadPriority priority);
	}
}
