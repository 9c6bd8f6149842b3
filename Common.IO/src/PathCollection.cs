/*
 * Keeps an ordered list of path strings on CollectionBase, refusing null entries and offering a
 * typed indexer, removal by index or by value, and a typed enumerator. The nested enumerator reads
 * the collection by position through its indexer, so it sees the live contents rather than a
 * snapshot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.IO
{
	[Serializable]
	public class PathCollection
		: CollectionBase, IEnumerable<string>
	{
		public virtual string this[int index]
		{
			get
			{
				return (string)this.InnerList[index];
			}
		}

		public virtual void Add ( string path )
		{
			// Null is rejected with ArgumentException; duplicates are allowed and keep their
			// insertion order.
			if ( ReferenceEquals(path, null) ) throw new ArgumentException("Cannot add a null reference to the collection.");
			InnerList.Add(path);
		}

		public virtual bool Contains ( String path )
		{
			return InnerList.Contains(path);
		}

		#region IEnumerable<string> Members

		public IEnumerator<string> GetEnumerator ( )
		{
			return new PathEnumerator(this);
		}

		#region innard class
		/// <summary>
		/// The <c>PathEnumerator</c> class allos for the iteration of 
		/// the <c>PathCollection</c> object.
		/// </summary>
		private class PathEnumerator
			: IEnumerator<string>
		{
			public PathEnumerator ( PathCollection collection )
			{
				this.itsCollection = collection;
				// Starting at -1 makes the first MoveNext land on position 0.
				this.itsIndex = -1;
			}

			#region IEnumerator<string> Members

			public string Current
			{
				get
				{
					return this.itsCollection[this.itsIndex];
				}
			}

			#endregion

			#region IDisposable Members

			public void Dispose ( )
			{
			}

			#endregion

			#region IEnumerator Members

			public bool MoveNext ( )
			{
				this.itsIndex++;
				// The index advances before it is compared with Count, so on an empty collection
				// the first call moves to 0 and returns false.
				return this.itsIndex < this.itsCollection.Count;
			}

			public void Reset ( )
			{
				this.itsIndex = -1;
			}

			object IEnumerator.Current
			{
				get
				{
					return this.Current;
				}
			}

			#endregion

			#region members
			private int itsIndex;
			private PathCollection itsCollection;
			#endregion
		}
		#endregion
		#endregion

		public virtual void Remove ( int index )
		{
			if ( index > Count - 1 || index < 0 )
				throw new ArgumentOutOfRangeException("index", index, "The index parameter passed to the PathCollection was outside of the bounds of the Collection");
			InnerList.RemoveAt(index);
		}

		public virtual void Remove ( string path )
		{
			// Removes every entry equal to the path, not just the first.
			for ( int i = 0; i < Count; i++ )
			{
				if ( path.Equals(this[i]) )
				{
					// The post-decrement passes i to Remove and then steps back, so the loop's
					// increment revisits the same position, which now holds the shifted element:
					// removing b from [a, b, b] leaves [a].
					this.Remove(i--);
				}
			}
		}

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ( )
		{
			return this.GetEnumerator();
		}
		#endregion
	}
}
