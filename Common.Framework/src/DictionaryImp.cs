/*
 * Wraps an IDictionary, forwarding every member to it while trace-logging each call. It replaces
 * the exceptions from failed lookups, adds and removals with ones whose message names the key or
 * pair and lists the whole content through ToString, keeping the original as the inner exception.
 * The wrapped dictionary is either a new Dictionary or the caller's own object, which is used
 * directly rather than copied. Equality and hashing both work on the entries pair by pair in
 * enumeration order, while most other members simply defer to the wrapped object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Dictionary that inherits from <see cref="IDictionary&lt;TKey,TValue&gt;"/> and makes use of the <see cref="IDictionary&lt;TKey,TValue&gt;"/> it delegates all calls to.
	/// </summary>
	public class DictionaryImp<TKey, TValue> : IDictionary<TKey, TValue>
	{
		/// <summary>
		/// Set once by a constructor and never replaced; every member reads and writes through it.
		/// </summary>
		private IDictionary<TKey, TValue> itsDictionary;

		public DictionaryImp()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DictionaryImp] called");
			itsDictionary = new Dictionary<TKey, TValue>();
		}

		/// <summary>
		/// The caller keeps a reference to the same dictionary, so changes made directly on it show
		/// up through this wrapper, and the other way round.
		/// </summary>
		public DictionaryImp(IDictionary<TKey, TValue> dictionary)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DictionaryImp] called");
			if (Object.ReferenceEquals(dictionary, null))
				throw new ArgumentNullException("dictionary");
			itsDictionary = dictionary;
		}

		/// <summary>
		/// Gets the number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.
		/// </summary>
		/// <returns>The number of elements contained in the <see cref="T:System.Collections.Generic.ICollection`1"/>.</returns>
		public virtual int Count
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Count] called");
				return itsDictionary.Count;
			}
		}

		/// <summary>
		/// Gets the object that this <see cref="DictionaryImp&lt;TKey,TValue&gt;"/> delegates all calls to.
		/// </summary>
		/// <returns>object that all calls are delegated to.</returns>
		public virtual IDictionary<TKey, TValue> Delegated
		{
			// Hands out the wrapped object itself; changes made through it skip this wrapper's
			// logging and error messages.
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Delegated] called");
				return itsDictionary;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is read only.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is read only; otherwise, <c>false</c>.
		/// </value>
		public virtual bool IsReadOnly
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[IsReadOnly] called");
				return itsDictionary.IsReadOnly;
			}
		}

		/// <summary>
		/// Gets or sets the element with the specified key.
		/// </summary>
		public virtual TValue this[TKey key]
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[this] called");
				try
				{
					return itsDictionary[key];
				}
				catch (KeyNotFoundException ex)
				{
					// A missing key is rethrown with the key and the full content in the message;
					// for a large dictionary that message lists every entry.
					throw new KeyNotFoundException(string.Format("The key '{0}' was not present in the dictionary: {1}", key, this), ex);
				}
			}
			// The setter has no trace call and no wrapping. For a Dictionary it adds a new key or
			// overwrites an existing one, and its exceptions reach the caller unchanged.
			set { itsDictionary[key] = value; }
		}

		/// <summary>
		/// Gets an <see cref="T:System.Collections.Generic.ICollection`1"></see> containing the keys of the <see cref="T:System.Collections.Generic.IDictionary`2"></see>.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.Generic.ICollection`1"></see> containing the keys of the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"></see>.
		/// </returns>
		public virtual ICollection<TKey> Keys
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Keys] called");
				// For a Dictionary, Keys and Values are live views of the wrapped store, not
				// snapshots, so they reflect later changes.
				return itsDictionary.Keys;
			}
		}

		/// <summary>
		/// Gets a <see cref="T:System.Collections.Generic.ICollection`1"></see> containing the values in the <see cref="T:System.Collections.Generic.IDictionary`2"></see>.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.Generic.ICollection`1"></see> containing the values in the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"></see>.
		/// </returns>
		public virtual ICollection<TValue> Values
		{
			get
			{
				if (theLog.IsTraceEnabled) theLog.Trace("[Values] called");
				return itsDictionary.Values;
			}
		}

		/// <summary>
		/// Adds the specified item.
		/// </summary>
		/// <param name="item">The item.</param>
		public virtual void Add(KeyValuePair<TKey, TValue> item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");
			// A duplicate key makes a Dictionary throw ArgumentException, and a null key throws
			// ArgumentNullException, which derives from it. Both are caught here and rethrown with
			// the pair and the current content.
			try
			{
				itsDictionary.Add(item);
			}
			catch (ArgumentException ex)
			{
				throw new ArgumentException(String.Format("Error while adding item: '{0}' to the dictionary: {1}",
				                                          item,
				                                          this), ex);
			}
		}

		/// <summary>
		/// Adds an element with the provided key and value to the <see cref="T:System.Collections.Generic.IDictionary`2"></see>.
		/// </summary>
		/// <param name="key">The <see cref="T:System.Object"></see> to use as the key of the element to add.</param>
		/// <param name="value">The <see cref="T:System.Object"></see> to use as the value of the element to add.</param>
		public virtual void Add(TKey key, TValue value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");
			// Routes through the pair overload so both forms share the same error wrapping; a
			// subclass that overrides Add(pair) also changes this one.
			Add(new KeyValuePair<TKey, TValue>(key, value));
		}

		/// <summary>
		/// Clears this instance.
		/// </summary>
		public virtual void Clear()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Clear] called");
			itsDictionary.Clear();
		}

		/// <summary>
		/// Determines whether the <see cref="T:System.Collections.Generic.ICollection`1"></see> contains a specific value.
		/// </summary>
		/// <param name="item">The object to locate in the <see cref="T:System.Collections.Generic.ICollection`1"></see>.</param>
		/// <returns>
		/// true if item is found in the <see cref="T:System.Collections.Generic.ICollection`1"></see>; otherwise, false.
		/// </returns>
		public virtual bool Contains(KeyValuePair<TKey, TValue> item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Contains] called");
			// Matches only when the key is present with an equal value; the key alone is not
			// enough.
			return itsDictionary.Contains(item);
		}

		/// <summary>
		/// Determines whether this instance contains the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"></see> contains an element with the specified key.
		/// </summary>
		/// <param name="key">The key to locate in the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"></see>.</param>
		/// <returns>
		/// True if the object implementing <see cref="T:System.Collections.Generic.IDictionary`2"></see> contains an element with the key; otherwise, false.
		/// </returns>
		public virtual bool ContainsKey(TKey key)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContainsKey] called");
			return itsDictionary.ContainsKey(key);
		}

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="array">The array.</param>
		/// <param name="arrayIndex">Index of the array.</param>
		public virtual void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CopyTo] called");
			// Exceptions from CopyTo, such as for an array that is too small, pass through
			// unchanged.
			itsDictionary.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public override bool Equals(Object other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			// The as cast yields null for any object that is not a DictionaryImp of the same type
			// arguments or a subclass of it, and the typed overload returns false for null.
			return Equals(other as DictionaryImp<TKey, TValue>);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<c>true</c> if the specified <see cref="Object"/> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public virtual bool Equals(DictionaryImp<TKey, TValue> other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			if (ReferenceEquals(null, other)) return false;
			if (ReferenceEquals(this, other)) return true;
			// Counts are checked first, so the loop below runs both enumerators to the end
			// together.
			if (!(Count == other.Count)) return false;
			IEnumerator<KeyValuePair<TKey,TValue>> thisEnumerator = GetEnumerator();
			IEnumerator<KeyValuePair<TKey,TValue>> otherEnumerator = other.GetEnumerator();
			// Pairs are compared in enumeration order with KeyValuePair's default value equality.
			// The same entries enumerated in a different order, such as a:1,b:2 against b:2,a:1,
			// therefore compare unequal.
			while (thisEnumerator.MoveNext() && otherEnumerator.MoveNext())
			{
				if (!thisEnumerator.Current.Equals(otherEnumerator.Current))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Collections.Generic.IEnumerator`1"></see> that can be used to iterate through the collection.
		/// </returns>
		public virtual IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetEnumerator] called");
			return itsDictionary.GetEnumerator();
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetHashCode] called");
			// Built from the pairs in enumeration order, matching Equals.
			int hash = Count;
			foreach (KeyValuePair<TKey, TValue> pair in this)
			{
				hash = unchecked(hash * 31 + EqualityComparer<TKey>.Default.GetHashCode(pair.Key));
				hash = unchecked(hash * 31 + EqualityComparer<TValue>.Default.GetHashCode(pair.Value));
			}
			return hash;
		}

		/// <summary>
		/// Removes the specified key value pair.
		/// </summary>
		/// <param name="item">The key value pair.</param>
		public virtual bool Remove(KeyValuePair<TKey, TValue> item)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Remove](KeyValuePair) called");
			try
			{
				// Removes only when the key is present with an equal value. For a Dictionary, a
				// null key's ArgumentNullException is rethrown here as an ArgumentException naming
				// the pair.
				return itsDictionary.Remove(item);
			}
			catch (ArgumentException ex)
			{
				throw new ArgumentException(String.Format("Error while removing item: '{0}' from the dictionary: {1}",
				                                          item,
				                                          this), ex);
			}
		}

		/// <summary>
		/// Removes the element with the specified key from the dictionary.
		/// </summary>
		/// <param name="key">The <see cref="T:System.Object"></see> containing the key of the element to remove.</param>
		public virtual bool Remove(TKey key)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Remove](Tkey) called");
			try
			{
				// A missing key returns false without an exception; a null key's
				// ArgumentNullException is rewrapped the same way as in the pair overload.
				return itsDictionary.Remove(key);
			}
			catch (ArgumentException ex)
			{
				throw new ArgumentException(String.Format("Error while removing key: '{0}' from the dictionary: {1}",
				                                          key,
				                                          this), ex);
			}
		}

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns>a <see cref="String"/> representing the object.</returns>
		public override string ToString()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ToString] called");
			// Formatting is left to CollectionHelper, and the exception messages above embed this
			// output.
			return CollectionHelper.GetStringFromItemsInDictionary<TKey, TValue>(this);
		}

		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		/// <param name="key">The key whose value to get.</param>
		/// <param name="value">When this method returns, the value associated with the specified key, if the key is found; otherwise, the default value for the type of the value parameter. This parameter is passed uninitialized.</param>
		/// <returns>
		/// true if the object that implements <see cref="T:System.Collections.Generic.IDictionary`2"></see> contains an element with the specified key; otherwise, false.
		/// </returns>
		public virtual bool TryGetValue(TKey key, out TValue value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TryGetValue] called");
			// The quiet alternative to the indexer: a missing key returns false and the default
			// value instead of throwing.
			return itsDictionary.TryGetValue(key, out value);
		}

		#region Abstract Methods

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.
		/// </returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IEnumerable.GetEnumerator] called");
			// Goes through the virtual generic GetEnumerator, so an override serves both generic
			// and non-generic enumeration.
			return GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Uses the open generic type, so every closed DictionaryImp shares one logger name, though
		/// each closed type holds its own static field.
		/// </summary>
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (DictionaryImp<,>));
	} //end class DictionaryImp
} //end namespace Common.Framework
