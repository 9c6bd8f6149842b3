/*
 * Queue that also enqueues, dequeues and peeks whole arrays of items.
 */
namespace Common.Framework
{
	public interface IFastQueue<T> : IQueue<T>
	{
		T[] Dequeue(int count);
		void Enqueue(T[] data);
		void Enqueue(T[] data, int count);
		T[] Peek(int count);
	}
}
