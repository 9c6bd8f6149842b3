/*
 * Holds ValidationError items in a CollectionBase list, with a typed indexer, its own enumerator
 * and a ToString that formats them for display. ValidationException keeps one of these and uses
 * ToString as its Message, while the exception handlers read the items one by one. The enumerator
 * indexes the live list, so it reflects changes made while a loop is running.
 */
using System.Collections;
using System.Linq;
using System.Text;

namespace Common.Exception
{
	/// <summary>
    /// Specialized collection of ValidationErrors to be used with
    /// exception and form validation handling
	/// </summary>
    [System.Serializable]
	public class ValidationErrorCollection: CollectionBase, IEnumerable
	{

        #region Indexers

        public virtual ValidationError this[int index] { get { return (ValidationError) List[index]; } }

        #endregion

        #region Public methods

        public virtual void Add(ValidationError value)
		{
			// Null is refused so that ErrorString can be read from every entry without checking.
			if (ReferenceEquals(value, null))
            {
				throw new System.ArgumentException("Cannot add a null reference to the collection.");
            }

			List.Add(value);
		}

		public virtual bool Contains(ValidationError value)
		{
			return (List.Contains(value));
		}

        public virtual bool ContainsError(string error)
        {
            // Compares text case-insensitively by lowering both sides under current-culture rules,
            // so "Name is required" matches "NAME IS REQUIRED". Contains, by contrast, matches
            // only the same instance.
            return List.Cast<ValidationError>().Any(e => e.ErrorString.ToLower().Equals(error.ToLower()));
        }

	    /// <summary>
	    /// foreach binds to this public method, so loops get the typed ValidationErrorEnumerator
	    /// rather than the explicit IEnumerable one.
	    /// </summary>
	    public ValidationErrorEnumerator GetEnumerator()
	    {
		    return new ValidationErrorEnumerator(this);
	    }

	    public virtual void Remove(int index)
		{
			// Valid indices run from 0 to Count - 1; on an empty collection every index is
			// rejected.
			if (index > Count - 1 || index < 0)
				throw new System.ArgumentOutOfRangeException("index", index, "The index parameter passed to the ValidationErrorCollection was outside of the bounds of the Collection");

			List.RemoveAt(index);
		}
        
        
		public virtual void Remove(ValidationError value)
		{
			for (int i = 0; i < Count; i++)
			{
				// Only the same instance matches, because ValidationError does not override
				// Equals. Stepping i back after a removal rechecks the slot the next item moved
				// into, so every occurrence of that instance is removed.
				if (value.Equals(this[i]))
					Remove(i--);
			}
		}

	    public override string ToString()
        {
            var returnString = new StringBuilder();
            string prefix = string.Empty;
            // A "- " bullet is added only when there are two or more errors; a single error is
            // shown bare.
            if (Count > 1)
                prefix = "- ";
            int i = 0;
            foreach (ValidationError error in this)
            {
                // Every item except the last ends with a line break. "A" and "B" give "- A", line
                // break, "- B", with no trailing break, and an empty collection yields an empty
                // string. Because of the short-circuit, i advances only when Count > 1, the only
                // case in which it is read.
                if (Count > 1 && !Equals((Count - 1), i++))
                    returnString.AppendLine(prefix + error.ErrorString);
                else
                    returnString.Append(prefix + error.ErrorString);
            }
            return returnString.ToString();
		}

        #endregion

        #region IEnumerable Members
        
	    IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

		#region ValidationErrorEnumerator

        /// <summary>
        /// This class defines an IEnumerator that can be used to enumerate a ValidationErrorCollection
        /// </summary>
		public class ValidationErrorEnumerator: IEnumerator
		{
			#region IEnumerator Implementation
            /// <summary>
            /// Returns the next object in the collection.
            /// </summary>
			public ValidationError Current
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
				m_Index++;
				// Count is re-read on every step, so items added or removed during the loop are
				// reflected.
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
            /// Initializes a new ValidationErrorEnumerator
            /// </summary>
            /// <param name="collection">ValidationErrorCollection to enumerate</param>
			public ValidationErrorEnumerator(ValidationErrorCollection collection)
			{
				m_Collection = collection;
				m_Index = -1 ;
			}
			#endregion

			#region Local variables
			private int m_Index;
			private ValidationErrorCollection m_Collection;
			#endregion
		}

	#endregion
	}

}
