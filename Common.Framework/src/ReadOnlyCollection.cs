/*
 * Wraps a private List<T> that is filled only through the constructor or the protected Add, and
 * exposes count, indexing, lookup, copying and enumeration with no public way to change it.
 * Enumeration uses the nested ReadOnlyEnumerator, which steps by position through the collection's
 * own indexer and Count. As a result, subclass overrides of those members change what a foreach
 * loop yields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Common.Framework
{
	[Serializable]
	public class ReadOnlyCollection<T>	:	IEnumerable<T> 
	{
		private List<T> itsInnerList = new List<T>();

		public ReadOnlyCollection()
		{
			// NOP
		}
		
		public ReadOnlyCollection(IEnumerable<T> elements)
		{
			// A null source leaves the collection empty instead of throwing.
			if (object.ReferenceEquals(null, elements)) return;

			foreach(T element in elements)
				this.Add(element);
		}
		
		public virtual int Count {
			get { return this.itsInnerList.Count; }
		}

		public virtual T this[int index] {
			// An index outside 0 to Count-1 throws from the inner list.
			get { return this.InnerList[index]; }
		}

		public virtual bool Contains(T value)
		{
			return this.InnerList.Contains(value);
		}

		#region IEnumerator<T> wiring

		public IEnumerator<T> GetEnumerator ()
		{
			return new ReadOnlyEnumerator(this);
		}
		
		#endregion

		public virtual T[] ToArray()
		{
			return this.InnerList.ToArray();
		}
		
		public override string ToString()
		{
			return CollectionHelper.GetStringFromItemsInEnumerable(this, ',', true);
		}

		#region Nested Class: ReadOnlyEnumerator

		private class ReadOnlyEnumerator	: IEnumerator<T>
		{
			private int itsIndex;
			private ReadOnlyCollection<T> itsCollection;
			
			public ReadOnlyEnumerator(ReadOnlyCollection<T> collection)
			{
				this.itsCollection = collection;
				// The position starts before the first element, so Current is valid only after
				// MoveNext has returned true.
				this.itsIndex = -1;
			}

			#region IEnumerator<T> wiring

			public T Current {
				get { return this.itsCollection[this.itsIndex]; }
			}

			public void Dispose ()
			{
			}
			
			object System.Collections.IEnumerator.Current {
				get { return this.Current; }
			}

			public bool MoveNext ()
			{
				this.itsIndex++;
				// Count is read again on every call; with two items the calls return true, true,
				// then false as the index reaches 0, 1, then 2.
				return this.itsIndex < this.itsCollection.Count;
			}

			public void Reset ()
			{
				this.itsIndex = -1;
			}

			#endregion
		}

		#endregion

		protected virtual List<T> InnerList {
			get { return this.itsInnerList; }
		}

		/// <summary>
		/// Apart from subclass access to InnerList, this is the only way items are added.
		/// </summary>
		protected virtual void Add(T value)
		{
			this.InnerList.Add(value);
		}

		#region IEnumerable wiring

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return this.GetEnumerator();
		}

		#endregion
	}
}
