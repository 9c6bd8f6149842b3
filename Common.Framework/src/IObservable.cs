/*
 * Attaches, detaches and notifies observers; IObserver here is this namespace's Update-based
 * interface.
 */
using System;

namespace Common.Framework
{
	public interface IObservable<T>
	{
		void Attach(IObserver<T> observer); 
		void Detach(IObserver<T> observer);
		void Notify(T anObject);
	}
}
