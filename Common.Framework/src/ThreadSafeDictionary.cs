/*
 * Mutations change Storage while holding SyncBlock and set a modified flag; lookups, counts and
 * enumeration read StorageCopy, a snapshot rebuilt from Storage on the first read after a change.
 * A snapshot is replaced, never edited, so a caller enumerating one is not disturbed by later
 * writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;



namespace Common.Framework
{
	[Serializable]
	public class ThreadSafeDictionary<TKey, TValue>:
		IDictionary<TKey, TValue>
	{
		private object itsSyncBlock = new object();
		private IDictionary<TKey, TValue> itsStorage = new Dictionary<TKey, TValue>();
		/// <summary>
		/// Starts empty like Storage, with the flag false, so reads before any write need no
		/// rebuild.
		/// </summary>
		private IDictionary<TKey, TValue> itsStorageCopy = new Dictionary<TKey, TValue>();
		private bool itsIsStorageModified;

		#region IDictionary Members

		public virtual void Add(TKey key, TValue value)
		{
			lock (SyncBlock)
			{
				Storage.Add(key, value);
				// Reached only when Add did not throw, so a duplicate key leaves the flag
				// unchanged.
				IsStorageModified = true;
			}
		}

		public virtual bool ContainsKey(TKey key)
		{
			return StorageCopy.ContainsKey(key);
		}

		public virtual ICollection<TKey> Keys
		{
			get
			{
				return StorageCopy.Keys;
			}
		}

		public virtual bool Remove(TKey key)
		{
			lock (SyncBlock)
			{
				// check to see if an attempt to remove an item was made
				// and the storage is not currently modified
				return UpdateModifiedStateAfterRemoveAttempt(Storage.Remove(key));
			}
		}

		public virtual bool TryGetValue(TKey key, out TValue value)
		{
			return StorageCopy.TryGetValue(key, out value);
		}

		public virtual ICollection<TValue> Values
		{
			get
			{
				return StorageCopy.Values;
			}
		}

		public virtual TValue this[TKey key]
		{
			get
			{
				return StorageCopy[key];
			}
			set
			{
				lock (SyncBlock)
				{
					Storage[key] = value;
					IsStorageModified = true;
				}
			}
		}

		#endregion

		#region ICollection Members

		public virtual void Add(KeyValuePair<TKey, TValue> item)
		{
			lock (SyncBlock)
			{
				Storage.Add(item);
				IsStorageModified = true;
			}
		}

		public virtual void Clear()
		{
			lock (SyncBlock)
			{
				Storage.Clear();
				IsStorageModified = true;
			}
		}

		public virtual bool Contains(KeyValuePair<TKey, TValue> item)
		{
			return StorageCopy.Contains(item);
		}

		public virtual void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			StorageCopy.CopyTo(array, arrayIndex);
		}

		public virtual int Count
		{
			get
			{
				return StorageCopy.Count;
			}
		}

		public virtual bool IsReadOnly
		{
			get 
			{
				// Reports on Storage, which a subclass may replace; the snapshot is always a plain
				// Dictionary.
				return Storage.IsReadOnly;
			}
		}

		public virtual IEnumerator GetEnumerator()
		{
			return ((IEnumerable<KeyValuePair<TKey, TValue>>) this).GetEnumerator();
		}

		public virtual bool Remove(KeyValuePair<TKey, TValue> item)
		{
			lock (SyncBlock)
			{
				// check to see if an attempt to remove an item was made
				// and the storage is not currently modified
				return UpdateModifiedStateAfterRemoveAttempt(Storage.Remove(item));
			}
		}

		#endregion

		#region IEnumerable<KeyValuePair<TKey,TValue>> Members

		IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
		{
			// Writes made during a loop build a new copy instead of changing the one being walked.
			return StorageCopy.GetEnumerator();
		}

		#endregion
	

		protected virtual bool IsStorageModified
		{
			get
			{
				return itsIsStorageModified;
			}
			set
			{
				itsIsStorageModified = value;
			}
		}

		protected virtual IDictionary<TKey, TValue> Storage
		{
			get
			{
				return itsStorage;
			}
			// Setting this does not raise the flag, so reads keep the old snapshot until the next
			// write.
			set
			{
				itsStorage = value;
			}
		}

		protected virtual IDictionary<TKey, TValue> StorageCopy
		{
			get
			{
				// The unlocked first check lets reads skip the lock while nothing has changed.
				if (IsStorageModified == true)
				{
					lock (SyncBlock)
					{
						// double check modified state within the lock
						// to avoid copying more than we need to
						if (IsStorageModified == true)
						{
							// Example: after Add(a,1) and Add(b,2) the next Count copies both
							// pairs; later reads reuse that copy until another write.
							itsStorageCopy = new Dictionary<TKey, TValue>(Storage);
							// Cleared inside the lock after the copy, so a write that takes the
							// lock next sets it again and forces another rebuild.
							IsStorageModified = false;
						}
					}
				}
				return itsStorageCopy;
			}
		}

		protected virtual object SyncBlock
		{
			get
			{
				return itsSyncBlock;
			}
		}

		/// <summary>
		/// Returns the removal result unchanged; removing a missing key sets nothing, so no rebuild
		/// follows.
		/// </summary>
		protected virtual bool UpdateModifiedStateAfterRemoveAttempt(bool removalResult)
		{
			// check to see if an attempt to remove an item was made
			// and the storage is not currently modified
			if ((IsStorageModified == false) && (removalResult == true)) IsStorageModified = true;
			return removalResult;
		}
	}
}
