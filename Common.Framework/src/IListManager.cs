/*
 * Adds items singly or in ranges and exposes them as an enumerable.
 */
using System.Collections.Generic;

namespace Common.Framework
{
	public interface IListManager<T>
	{
		void Add(T item);
		void AddRange(IEnumerable<T> items);

		IEnumerable<T> List { get; }
	}
}
