/*
 * A FIFO queue stored in one array, guarded by a single lock. Live items sit between itsFront and
 * itsBack. Enqueue copies at itsBack and grows the array when the tail room is too small; growing
 * also moves the live items down to index 0. Dequeue copies from itsFront and advances it. When a
 * dequeue takes every item, both indices reset to 0. Peek copies without moving anything. The
 * public members take itsStorageLock, and the protected storage helpers expect it to be held
 * already. Those helpers read Count, which takes the same lock again.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class FastConcurrentQueue<T> : IFastQueue<T>
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(FastConcurrentQueue<>));
        #region Storage-Related vars

        /// <summary>
        /// Slots from itsFront up to, but not including, itsBack hold the queued items.
        /// </summary>
        private T[] itsStorage;

        //first index where storage contains actual data
        private int itsFront;

        //index just past the last actual data in storage
        private int itsBack;

        private readonly SynchronizationLockObject itsStorageLock = new SynchronizationLockObject("itsStorage");
        /// <summary>
        /// The growth step. It only ever rises, to the largest single request seen so far.
        /// </summary>
        private int itsIncrement;

        #endregion

        #region Constructors and Destructors

        public FastConcurrentQueue() : this(0)
        {
        }

        public FastConcurrentQueue(int size)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[FastConcurrentQueue] called");
            // Any size below 1, including the default of 0, gives 100 slots.
            itsStorage = new T[size < 1 ? 100 : size];
        }

        #endregion

        #region Properties

        public virtual int Count
        {
            get
            {
                using (new SynchronizationLock(itsStorageLock))
                {
                    return (itsBack - itsFront);
                }
            }
        }

        #endregion

        #region IQueue<T> Members

        public virtual T Dequeue()
        {
            // On an empty queue Dequeue(1) returns an empty array, so indexing it throws
            // IndexOutOfRangeException.
            return Dequeue(1)[0];
        }

        public virtual T[] Dequeue(int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dequeue] called");
            using (new SynchronizationLock(itsStorageLock))
            {
                return DequeueDataFromStorage(count);
            }
        }

        public virtual void Enqueue(T[] data)
        {
            Enqueue(data, data.Length);
        }

        public virtual void Enqueue(T[] data, int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Enqueue] called");

            // Null data or a count below 1 enqueues nothing. A count larger than the array is cut
            // down to the array length, e.g. count 10 with 4 items enqueues 4.
            if (ReferenceEquals(data, null) || count < 1) return;
            count = count > data.Length ? data.Length : count;

            using (new SynchronizationLock(itsStorageLock))
            {
                // Room must exist past itsBack before the copy, so the array is prepared first.
                PrepareStorageForData(data, count);
                EnqueueDataToStorage(data, count);
            }
        }

        public virtual void Enqueue(T data)
        {
            Enqueue(new[] { data });
        }

        #endregion

        #region IFastQueue<T> Members

        public virtual T[] Peek(int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Peek] called");
            using (new SynchronizationLock(itsStorageLock))
            {
                // Follows the same rules as a dequeue: the count is capped at Count, and a result
                // of 0 or less gives an empty array. Nothing is removed.
                return GetDataFromStorage(count);
            }
        }

        #endregion

        #region Storage Calls

        protected virtual int SizeAvailable
        {
            // Counts only the free slots after itsBack. Slots freed at the front are reused only
            // by a resize or a full drain.
            get { return (itsStorage.Length - itsBack); }
        }

        protected virtual T[] DequeueDataFromStorage(int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DequeueDataFromStorage] called");
            T[] result = GetDataFromStorage(count);
            // Count is read before the indices move. For example, with front 2 and back 5,
            // dequeuing 3 takes everything and both indices reset to 0. Dequeuing 1 moves front to
            // 3.
            bool takesAll = result.Length.Equals(Count);
            itsFront = takesAll ? 0 : itsFront + result.Length;
            itsBack = takesAll ? 0 : itsBack;
            return result;
        }

        protected virtual void EnqueueDataToStorage(T[] data, int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[EnqueueDataToStorage] called");
            Array.Copy(data, 0, itsStorage, itsBack, count);
            itsBack += count;
        }

        protected virtual T[] GetDataFromStorage(int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetDataFromStorage] called");

            // For example, with 3 items queued, a request for 10 returns 3 items. A request of 0
            // or less returns an empty array.
            count = count > Count ? Count : count;

            if (count < 1)
                return new T[0];

            if (theLog.IsTraceEnabled)
                theLog.TraceFormat("[GetDataFromStorage] count: {0}", count);

            T[] result = new T[count];

            Array.Copy(itsStorage, itsFront, result, 0, count);

            if (theLog.IsTraceEnabled)
                theLog.TraceFormat("[GetDataFromStorage] returning {0} items", count);

            return result;
        }

        protected virtual void PrepareStorageForData(T[] data, int count)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[PrepareStorageForData] called");
            if (theLog.IsTraceEnabled) theLog.TraceFormat("[PrepareStorageForData] Needed: {0}; Available: {1}", count, SizeAvailable);
            // Grows only when the tail room is too small, even if slots at the front are free.
            if (count > SizeAvailable) ResizeStorage(count);
        }

        protected virtual void ResizeStorage(int sizeNeeded)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ResizeStorage] called");
            // For example, with length 100, back 90 and increment 0, a need of 30 sets the
            // increment to 30 and the new length to 130. A later need of 5 still grows the array
            // by 30.
            itsIncrement = itsIncrement > sizeNeeded ? itsIncrement : sizeNeeded;

            long newSize = itsStorage.Length + itsIncrement;

            T[] result = new T[newSize];
            // Copies the live items down to index 0. itsBack is set from Count before itsFront is
            // reset; in the other order, Count would read itsBack - 0.
            Array.Copy(itsStorage, itsFront, result, 0, Count);

            itsBack = Count;
            itsFront = 0;

            itsStorage = result;
            if (theLog.IsTraceEnabled) theLog.TraceFormat("[ResizeStorage] Size: {0}; Available: {1}", itsStorage.Length, SizeAvailable);
        }

        #endregion
    }
}
