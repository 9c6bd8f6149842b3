/*
 * Implements IList<T> with writes and reads kept apart. Every write changes the live list under a
 * lock and marks it modified. Reads go to a snapshot copy, which is rebuilt from the live list
 * under the same lock on the first read after a change. Enumerating, searching and counting
 * therefore work on a stable copy while other threads keep writing. ForEach and AddAll instead
 * work on the live list while holding the lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common.Framework
{
    [Serializable]
    public class ThreadSafeList<T> : IList<T>
    {
        private List<T> itsStorage = new List<T>();
        /// <summary>
        /// Snapshot served to readers. After a write it is replaced by a new list rather than
        /// updated in place, so an enumerator handed out earlier keeps walking the old copy.
        /// </summary>
        private List<T> itsStorageCopy = new List<T>();
        /// <summary>
        /// Set by each write and cleared only when StorageCopy rebuilds the snapshot.
        /// </summary>
        private bool itsIsStorageModified;
        private object itsSyncBlock = new object();
        private ReadOnlyCollection<T> itsReadOnlyCopy = new ReadOnlyCollection<T>();

        public virtual int Count
        {
            get { return StorageCopy.Count; }
        }

        public virtual bool IsReadOnly
        {
            get { return ((ICollection<T>)StorageCopy).IsReadOnly; }
        }

        public virtual T this[int index]
        {
            get { return StorageCopy[index]; }
            set
            {
                lock (SyncBlock)
                {
                    Storage[index] = value;
                    IsStorageModified = true;
                }
            }
        }

        public virtual void Add(T item)
        {
            lock (SyncBlock)
            {
                Storage.Add(item);
                IsStorageModified = true;
            }
        }

        public virtual void AddAll(List<T> items, Function<T, ReadOnlyCollection<T>, bool> condition)
        {
            lock (SyncBlock)
            {
                // Add takes the same lock again, which the monitor allows on the owning thread.
                // Holding the lock throughout keeps other writers out until all items are checked,
                // and each added item is visible to the next condition.
                items.ForEach(item => AddIfTrue(item, condition));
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

        public virtual bool Contains(T item)
        {
            return StorageCopy.Contains(item);
        }

        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            StorageCopy.CopyTo(array, arrayIndex);
        }

        public virtual void ForEach(Action<T> action)
        {
            lock (SyncBlock)
            {
                // The action runs against the live list while the lock is held, so writes from
                // other threads wait until it finishes.
                Storage.ForEach(action);
            }
        }

        public virtual IEnumerator<T> GetEnumerator()
        {
            return StorageCopy.GetEnumerator();
        }

        public virtual int IndexOf(T item)
        {
            return StorageCopy.IndexOf(item);
        }

        public virtual void Insert(int index, T item)
        {
            lock (SyncBlock)
            {
                Storage.Insert(index, item);
                IsStorageModified = true;
            }
        }

        public virtual bool Remove(T item)
        {
            lock (SyncBlock)
            {
                // The flag is set only when an item was actually removed, so a failed Remove keeps
                // the current snapshot.
                return UpdateModifiedStateAfterRemoveAttempt(Storage.Remove(item));
            }
        }

        public virtual void RemoveAll(Predicate<T> match)
        {
            lock (SyncBlock)
            {
                UpdateModifiedStateAfterRemoveAttempt((Storage.RemoveAll(match) > 0));
            }
        }

        public virtual void RemoveAt(int index)
        {
            lock (SyncBlock)
            {
                Storage.RemoveAt(index);
                IsStorageModified = true;
            }
        }

        protected virtual bool IsStorageModified
        {
            get { return itsIsStorageModified; }
            set { itsIsStorageModified = value; }
        }

        protected virtual ReadOnlyCollection<T> ReadOnlyCopy
        {
            get
            {
                // Rebuilds the wrapper over the live list after a write but leaves the flag set;
                // only StorageCopy clears it.
                if (IsStorageModified)
                {
                    lock (SyncBlock)
                    {
                        if (IsStorageModified) itsReadOnlyCopy = new ReadOnlyCollection<T>(Storage);
                    }
                }

                return itsReadOnlyCopy;
            }
        }

        protected virtual List<T> Storage
        {
            get { return itsStorage; }
            set { itsStorage = value; }
        }

        protected virtual List<T> StorageCopy
        {
            get
            {
                // Checked without the lock first, so reads after no change need no locking, then
                // again inside the lock so that only one thread rebuilds.
                if (IsStorageModified)
                {
                    lock (SyncBlock)
                    {
                        if (IsStorageModified)
                        {
                            itsStorageCopy = new List<T>(Storage);
                            itsReadOnlyCopy = new ReadOnlyCollection<T>(Storage);
                            // The snapshot and the read-only wrapper are both refreshed before the
                            // flag is cleared.
                            IsStorageModified = false;
                        }
                    }
                }

                return itsStorageCopy;
            }
        }

        protected virtual object SyncBlock
        {
            get { return itsSyncBlock; }
        }

        protected virtual void AddIfTrue(T item, Function<T, ReadOnlyCollection<T>, bool> condition)
        {
            if (condition(item, ReadOnlyCopy)) Add(item);
        }

        protected virtual bool UpdateModifiedStateAfterRemoveAttempt(bool removalResult)
        {
            if (!IsStorageModified && removalResult) IsStorageModified = true;
            return removalResult;
        }

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return StorageCopy.GetEnumerator();
        }
    }
}
