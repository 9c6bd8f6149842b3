/*
 * An IList<T> that also offers the predicate searches of List<T>, searches ranged by start index
 * and count, bulk removal by predicate, sorting, ForEach, array conversion and TrueForAll. Copy
 * returns a List<T>, and the overloads follow the List<T> signatures.
 */
using System;
using System.Collections.Generic;

namespace Common.Framework
{
	public interface IListWithListBehaviors<T> : IList<T>
	{
		#region Methods

		bool Exists(Predicate<T> match);
		List<T> FindAll(Predicate<T> match);
		int FindIndex(int startIndex, Predicate<T> match);
		int FindIndex(Predicate<T> match);
		int FindIndex(int startIndex, int count, Predicate<T> match);
		
		T Find(Predicate<T> match);
		T FindLast(Predicate<T> match);
		int FindLastIndex(int startIndex, int count, Predicate<T> match);
		int FindLastIndex(int startIndex, Predicate<T> match);
		int FindLastIndex(Predicate<T> match);
		
		void ForEach(Action<T> action);
		int RemoveAll(Predicate<T> match);

		void Sort(Comparison<T> comparison);
		void Sort(int index, int count, IComparer<T> comparer);
		void Sort(IComparer<T> comparer);
		
		T[] ToArray();
		bool TrueForAll(Predicate<T> match);
		
		List<T> Copy();

		#endregion
	}
}
