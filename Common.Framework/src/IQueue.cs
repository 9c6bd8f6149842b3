/*
 * Queue contract for adding items, removing them one at a time and reading how many are held.
 */
namespace Common.Framework
{
	public interface IQueue<T>
	{
		T Dequeue();

		void Enqueue(T data);

		int Count { get; }
	}
}
