/*
 * Holds BusinessError items in a CollectionBase list and hands them out through its own
 * enumerator, which indexes that list directly. Single items are checked for null before being
 * added. BusinessException uses ToString to turn the whole collection into one message with one
 * error per line.
 */
using System.Collections;
using System.Text;

namespace Common.Exception
{
    [System.Serializable]
	public class BusinessErrorCollection: CollectionBase, IEnumerable
	{
        #region Indexers

        public virtual BusinessError this[int index] { get { return (BusinessError) List[index]; } }

        #endregion

        #region Public methods

        public virtual void Add(BusinessError value)
		{
			// Null is refused so that later loops can read ErrorString from every entry without
			// checking.
			if (ReferenceEquals(value, null))
            {
				throw new System.ArgumentException("Cannot add a null reference to the collection.");
            }

			List.Add(value);
		}
        
        
		public virtual void Add(BusinessErrorCollection errors)
		{
			// Copies the other collection's items in order through List directly, bypassing the
			// null check in the single-item Add.
			foreach(BusinessError error in errors)
				List.Add(error);
		}
        
        
		public virtual bool Contains(BusinessError value)
		{
			return (List.Contains(value));
		}


	    /// <summary>
	    /// foreach binds to this public method rather than the explicit IEnumerable one, so loops
	    /// get the typed BusinessErrorEnumerator.
	    /// </summary>
	    public BusinessErrorEnumerator GetEnumerator()
	    {
		    return new BusinessErrorEnumerator(this);
	    }
	    
	    public virtual void Remove(int index)
		{
			// Valid indices run from 0 to Count - 1; on an empty collection every index is
			// rejected.
			if (index > Count - 1 || index < 0)
				throw new System.ArgumentOutOfRangeException("index", index, "The index parameter passed to the BusinessErrorCollection was outside of the bounds of the Collection");

			List.RemoveAt(index);
		}
        
        
		public virtual void Remove(BusinessError value)
		{
			for (int i = 0; i < Count; i++)
			{
				// Only the same instance matches, because BusinessError does not override Equals.
				// After a removal, i is stepped back so the item that moved into slot i is checked
				// too. Removing B from [A, B, B, C] drops index 1, rechecks index 1, drops the
				// second B and leaves [A, C].
				if (value.Equals(this[i]))
					Remove(i--);
			}
		}

				
		public override string ToString()
		{
			var returnString = new StringBuilder();
			// Each error is followed by a line break, including the last.
			foreach (BusinessError error in this)
                returnString.AppendLine(error.ErrorString);
			return returnString.ToString();
		}

        #endregion

        #region IEnumerable Members
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        /// <summary>
        /// This class defines an IEnumerator that can be used to enumerate a BusinessErrorCollection
        /// </summary>
		public class BusinessErrorEnumerator: IEnumerator
		{
			#region IEnumerator Implementation
            /// <summary>
            /// Returns the next object in the collection.
            /// </summary>
			public BusinessError Current
			{
				// Valid only after MoveNext has returned true. At the starting index of -1, or
				// past the end, the indexer throws.
				get { return m_Collection[m_Index] ; }
			}

            /// <summary>
            /// Moves to the next object in the collection
            /// </summary>
            /// <returns>False if there is no next object in the collection, true otherwise</returns>
			public bool MoveNext()
			{
				// Count is read on every call, so the enumerator sees items added or removed while
				// the loop runs.
				m_Index++;
				return m_Index < m_Collection.Count;
			}

			
            /// <summary>
            /// Resets the state of the collection so that the next
            /// call to "Current" will return the first object in the collection
            /// </summary>
			public void Reset()
			{
				m_Index = -1 ;
			}
			#endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return Current; }
            }

            #endregion

            #region Constructors

            /// <summary>
            /// Initializes a new BusinessErrorEnumerator
            /// </summary>
            /// <param name="collection">BusinessErrorCollection to enumerate</param>
			public BusinessErrorEnumerator(BusinessErrorCollection collection)
			{
				m_Collection = collection;
				m_Index = -1 ;
			}
			#endregion

			#region Local variables
			private int m_Index;
			private BusinessErrorCollection m_Collection;
			#endregion
		}

	}
}
