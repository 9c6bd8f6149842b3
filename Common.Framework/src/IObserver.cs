/*
 * Receives an object through Update when a subject notifies it.
 */
namespace Common.Framework
{
	public interface IObserver<in T>
	{
		void Update(T anObject);
	}
}
