/*
 * Takes and releases exclusive Monitor locks on SynchronizationLockObject instances. Callers
 * either use the static Enter and Exit pair, or construct an instance to lock and dispose it to
 * unlock. When tracking is on globally, or the current thread's name matches the tracked name,
 * Enter records a LockAndTime under the object's ID in a shared attempted-locks dictionary before
 * blocking. Once the Monitor is held, it moves that same record into the obtained-locks
 * dictionary, and Exit removes it. The first tracked attempt starts a timer whose handler logs
 * every record at least 15 seconds old from both dictionaries. Each dictionary has its own guard
 * object, and no method holds both guards at once.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Common.Logging;

namespace Common.Framework
{
    public class SynchronizationLock : ILock
    {
        /// <summary>
        /// Snapshot of one lock attempt: the lock ID, the locking thread's name and the local time
        /// of construction, plus a message built once so that ToString does no work when the timer
        /// logs it.
        /// </summary>
        protected class LockAndTime
        {
            #region Fields (4)

            private string itsLockID;
            private string itsMessage;
            private DateTime itsCreationTime;
            private string itsThreadName;

            #endregion Fields

            #region Constructors (1)

            /// <summary>
            /// Stores the lock information.
            /// </summary>
            /// <param name="lockObject">The lock object that's being locked.</param>
            /// <param name="logStack">If true, create a stack trace for the locking thread.</param>
            public LockAndTime(SynchronizationLockObject lockObject, bool logStack)
            {
                // ShouldLog measures age from this value, and Enter reuses the same record for the
                // obtained lock, so a held lock's age counts from when its thread began waiting.
                itsCreationTime = DateTime.Now;
                itsThreadName
                    = Thread.CurrentThread.Name;
                itsLockID
                    = lockObject.ID;
                if (logStack)
                {
                    // The hh:mm:ss.fff format gives a 12-hour clock time with milliseconds, such
                    // as 03:04:05.123; the call stack follows on a new line.
                    itsMessage
                        = ThreadName +
                            @"; Lock ID: " +
                            itsLockID +
                            @"; Creation Time: " +
                            itsCreationTime.ToString(
                                @"hh:mm:ss.fff") +
                            "\r\n" +
                            LoggingHelper.GetCallStack();
                    // Returning here skips the stackless message below, so itsMessage is assigned
                    // exactly once on either path.
                    return;
                }
                itsMessage
                    = ThreadName +
                        @"; Lock ID: " +
                        itsLockID +
                        @"; Creation Time: " +
                        itsCreationTime.ToString(
                            @"hh:mm:ss.fff");
            }

            #endregion Constructors

            #region Propeties (3)

            /// <summary>
            /// Gets the lock ID.
            /// </summary>
            /// <value>The lock ID.</value>
            public virtual string LockID
            {
                get { return itsLockID; }
            }

            /// <summary>
            /// Determines whether the value should be logged
            /// or not; if the lock has been active for more
            /// than 15 seconds, then return true so that it
            /// may be logged.
            /// </summary>
            /// <value>
            /// <c>true</c>
            /// if [should log]; otherwise, <c>false</c>.
            /// </value>
            public virtual bool ShouldLog
            {
                get
                {
                    // Worked example: a record created at 10:00:00.000 and checked at 10:00:14.999
                    // gives 14.999 seconds and returns false; checked at 10:00:15.000 it returns
                    // true.
                    if ((DateTime.Now - itsCreationTime).TotalSeconds >= 15)
                    {
                        return true;
                    }
                    return false;
                }
            }

            /// <summary>
            /// Gets the name of the thread.
            /// </summary>
            /// <value>The name of the thread.</value>
            public virtual string ThreadName
            {
                get { return itsThreadName; }
            }

            #endregion Propeties

            #region Methods (1)

            // Public Methods (1) 

            /// <summary>
            /// Returns the lock ID, thread name and creation time recorded when this instance was created.
            /// </summary>
            /// <returns>
            /// A string that represents the current <see cref="T:System.Object"/>.
            /// </returns>
            /// <filterpriority>2</filterpriority>
            public override string ToString()
            {
                return itsMessage;
            }

            #endregion Methods
        }

        private static ILog theLog;
        /// <summary>
        /// Keyed by lock ID, so only one waiter per ID is recorded; a later StoreAttemptedLock for
        /// the same ID replaces the earlier record.
        /// </summary>
        private static IDictionary<string, LockAndTime> theAttemptedLocksStorage;
        /// <summary>
        /// Guards theAttemptedLocksStorage and also the lazy creation of theLockTrackingTimer in
        /// StoreAttemptedLock.
        /// </summary>
        private static object theAttemptedLocksStorageLock;
        /// <summary>
        /// Records of locks currently held, keyed by lock ID; Enter fills it after Monitor.Enter
        /// returns and Exit empties it.
        /// </summary>
        private static IDictionary<string, LockAndTime> theObtainedLocksStorage;
        private static object theObtainedLocksStorageLock;
        private static bool theTrackLocking;
        private static bool theTrackLockingStacks;
        /// <summary>
        /// Created and started on the first tracked attempt; nothing in this class stops it, so it
        /// keeps firing even after tracking is switched off.
        /// </summary>
        private static ITimer theLockTrackingTimer;
        private static string theThreadNameToTrack;
        /// <summary>
        /// This flag and theTrackThreadNameStack are both set by the TrackThreadName setter.
        /// </summary>
        private static bool theTrackThreadName;
        private static bool theTrackThreadNameStack;

        /// <summary>
        /// The object this instance locks in its constructor and releases in Dispose.
        /// </summary>
        private SynchronizationLockObject itsObjectToLockOn;

        /// <summary>
        /// Initializes the <see cref="SynchronizationLock"/> class.
        /// </summary>
        static SynchronizationLock()
        {
            // Create a logger.
            theLog
                = new LoggerManager().GetLogger(
                    typeof(SynchronizationLock));

            theAttemptedLocksStorage
                = new Dictionary<string, LockAndTime>();
            theAttemptedLocksStorageLock
                = new object();
            theObtainedLocksStorage
                = new Dictionary<string, LockAndTime>();
            theObtainedLocksStorageLock
                = new object();
            // theTrackThreadName stays false until TrackThreadName is set, so this default never
            // takes part in a match.
            theThreadNameToTrack
                = string.Empty;

            // Over-ride the TrackLocking flag from the config file.
            string TrackLockingSetting
                = ConfigurationSettingsFactory.Instance.Get(@"TrackLocking");
            // A missing or empty setting leaves the default false. A non-boolean value makes
            // bool.Parse throw, which surfaces as a TypeInitializationException on first use of
            // the class.
            if (false == string.IsNullOrEmpty(TrackLockingSetting))
            {
                theTrackLocking
                    = bool.Parse(TrackLockingSetting);
            }

            // Over-ride the TrackLockingStacks flag from the config file.
            TrackLockingSetting
                = ConfigurationSettingsFactory.Instance.Get(@"TrackLockingStacks");
            if (false == string.IsNullOrEmpty(TrackLockingSetting))
            {
                theTrackLockingStacks
                    = bool.Parse(TrackLockingSetting);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SynchronizationLock"/> class.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        public SynchronizationLock(
            SynchronizationLockObject objectToLockOn)
        {
            // Stored before locking so that Dispose later exits exactly the object that was
            // entered.
            itsObjectToLockOn
                = objectToLockOn;
            // The constructor returns only once the lock is held. Creating the instance in a using
            // statement therefore holds the lock for the block, and Dispose releases it.
            Enter(objectToLockOn);
        }

        /// <summary>
        /// Gets or sets a value indicating whether to track locking.
        /// </summary>
        /// <value><c>true</c> if [track locking]; otherwise, <c>false</c>.</value>
        public static bool TrackLocking
        {
            get { return theTrackLocking; }
            set { theTrackLocking = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to record the stack when tracking locking.
        /// </summary>
        /// <value><c>true</c> if [track locking stacks]; otherwise, <c>false</c>.</value>
        public static bool TrackLockingStacks
        {
            get { return theTrackLockingStacks; }
            set { theTrackLockingStacks = value; }
        }

        /// <summary>
        /// Sets the thread name that should be tracked.  Setting
        /// the name to NULL or empty stops tracking.
        /// </summary>
        public static String TrackThreadName
        {
            set
            {
                theThreadNameToTrack
                    = value;
                // Chained assignment: a name such as "Worker1" sets both flags true, and null, ""
                // or whitespace sets both false. Naming a thread therefore also turns stacks on,
                // so TrackThreadNameStack must be set afterwards to turn them off.
                theTrackThreadName
                    = theTrackThreadNameStack
                        = !string.IsNullOrWhiteSpace(
                            theThreadNameToTrack);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to track threads
        /// that have the TrackThreadName property set on them and get
        /// the stack when they lock. Obviously, locking stacks carries
        /// a potentially heavy performance penalty.
        /// </summary>
        /// <value><c>true</c> if [track locking]; otherwise, <c>false</c>.</value>
        public static bool TrackThreadNameStack
        {
            // There is no getter; a new value affects only attempts recorded after it is set.
            set { theTrackThreadNameStack = value; }
        }
        #region ILock Members

        /// <summary>
        /// See the <see cref="M:System.IDisposable.Dispose"/> API.
        /// </summary>
        public void Dispose()
        {
            // Every call reaches Exit, so a second Dispose tries another Monitor.Exit. If the
            // thread no longer holds the lock, Exit catches and logs the resulting
            // SynchronizationLockException.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Enters the specified object to lock on.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        public static void Enter(
            SynchronizationLockObject objectToLockOn)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.TraceFormat(
                    @"[Enter] locking {0}",
                    objectToLockOn.ID);
            }
            // Stays null when the current call is not tracked.
            LockAndTime LockInformation
                = null;

            // Store the attempted lock if tracking is desired.
            if (theTrackLocking
                || (theTrackThreadName
                    && object.Equals(
                        Thread.CurrentThread.Name,
                        theThreadNameToTrack)))
            {
                // Recorded before blocking, so a thread stuck waiting still shows up in the
                // timer's "Attempted" log.
                LockInformation
                    = StoreAttemptedLock(
                        objectToLockOn);
            }

            // Take the lock.
            Monitor.Enter(objectToLockOn);

            // Track the lock if requested.
            if (null != LockInformation)
            {
                // Only a call that recorded an attempt tracks the obtained lock. The record is
                // written to obtained storage before it is removed from attempted storage, and the
                // two guards are taken one after the other, never nested.
                try
                {
                    Monitor.Enter(
                        theObtainedLocksStorageLock);
                    // Indexer assignment overwrites any entry for the ID, so re-entering the same
                    // ID leaves one record, which the first Exit removes.
                    theObtainedLocksStorage[
                        objectToLockOn.ID]
                            = LockInformation;
                }
                finally
                {
                    Monitor.Exit(
                        theObtainedLocksStorageLock);
                }
                RemoveAttemptedLock(
                    objectToLockOn,
                    LockInformation);
            }
        }

        /// <summary>
        /// Exits the specified object.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        public static void Exit(SynchronizationLockObject objectToLockOn)
        {
            try
            {
                // If the thread does not own the lock, this throws before the trace and the
                // removal run, so any obtained record stays in place; the catch logs the exception
                // at Info level and swallows it.
                Monitor.Exit(objectToLockOn);
                if (theLog.IsTraceEnabled)
                {
                    theLog.TraceFormat(
                        @"[Exit] unlocked {0}",
                        objectToLockOn.ID);
                }
                if (theTrackLocking
                    || (theTrackThreadName
                        && object.Equals(
                            Thread.CurrentThread.Name,
                            theThreadNameToTrack)))
                {
                    // Removal depends on the tracking condition at exit time, not on whether Enter
                    // recorded the lock.
                    RemoveObtainedLock(objectToLockOn);
                }
            }
            catch (SynchronizationLockException synchronizationLockException)
            {
                if (theLog.IsInfoEnabled)
                {
                    theLog.Info(@"[Exit]", synchronizationLockException);
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="isDisposing"><c>True</c> to release both managed and unmanaged resources; <c>False</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace(
                    @"[Dispose] called");
            }
            // Releases the object taken in the constructor through the same static path, including
            // tracking removal.
            Exit(itsObjectToLockOn);
        }

        /// <summary>
        /// Called on timer elapsed; it logs any locks that have been active
        /// for a long period (i.e., 15 seconds or greater) while
        /// tracking is turned on.
        /// </summary>
        protected static void OnTimerElapsed(
            Object sender,
            EventArgs e)
        {
            // Checks only the flags, not the thread name, because the dictionaries already hold
            // only records from tracked calls.
            if (theTrackLocking
                || theTrackThreadName)
            {
                // Attempted locks are logged first, then obtained ones. Each report holds its own
                // guard for the whole loop, so tracked Enter and Exit calls wait while it logs.
                ReportAttemptedLocks();
                ReportObtainedLocks();
            }
        }

        /// <summary>
        /// Removes the lock from the active lock
        /// monitor.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        protected static void RemoveAttemptedLock(
            SynchronizationLockObject objectToLockOn)
        {
            try
            {
                Monitor.Enter(
                    theAttemptedLocksStorageLock);
                // Dictionary.Remove returns false without error when the ID is absent, for example
                // after a concurrent attempt on the same ID already removed it.
                theAttemptedLocksStorage.Remove(
                    objectToLockOn.ID);
            }
            finally
            {
                Monitor.Exit(
                    theAttemptedLocksStorageLock);
            }
        }

        /// <summary>
        /// Removes the attempted record for the ID only if it is the given record.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        /// <param name="lockInformation">The record stored by this attempt.</param>
        private static void RemoveAttemptedLock(
            SynchronizationLockObject objectToLockOn,
            LockAndTime lockInformation)
        {
            try
            {
                Monitor.Enter(
                    theAttemptedLocksStorageLock);
                LockAndTime storedLock;
                if (theAttemptedLocksStorage.TryGetValue(objectToLockOn.ID, out storedLock)
                    && object.ReferenceEquals(storedLock, lockInformation))
                {
                    theAttemptedLocksStorage.Remove(
                        objectToLockOn.ID);
                }
            }
            finally
            {
                Monitor.Exit(
                    theAttemptedLocksStorageLock);
            }
        }

        /// <summary>
        /// Removes the lock from the active lock
        /// monitor.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        protected static void RemoveObtainedLock(
            SynchronizationLockObject objectToLockOn)
        {
            try
            {
                Monitor.Enter(
                    theObtainedLocksStorageLock);
                // An ID that is already absent is ignored, so an Exit without a matching tracked
                // Enter is harmless here.
                theObtainedLocksStorage.Remove(
                    objectToLockOn.ID);
            }
            finally
            {
                Monitor.Exit(
                    theObtainedLocksStorageLock);
            }
        }

        /// <summary>
        /// Reports the attempted locks.
        /// </summary>
        protected static void ReportAttemptedLocks()
        {
            try
            {
                Monitor.Enter(theAttemptedLocksStorageLock);
                // Enumeration runs under the guard because a Dictionary enumerator throws if
                // another thread changes the collection mid-loop.
                foreach (KeyValuePair<string, LockAndTime> CurrentAttemptedLock in theAttemptedLocksStorage)
                {
                    // Only records aged 15 seconds or more are logged; younger ones are skipped
                    // silently.
                    if (CurrentAttemptedLock.Value.ShouldLog)
                    {
                        theLog.InfoFormat(@"Attempted: {0}", CurrentAttemptedLock.Value);
                    }
                }
            }
            finally
            {
                Monitor.Exit(theAttemptedLocksStorageLock);
            }
        }

        /// <summary>
        /// Reports the obtained locks.
        /// </summary>
        protected static void ReportObtainedLocks()
        {
            try
            {
                Monitor.Enter(theObtainedLocksStorageLock);
                foreach (KeyValuePair<string, LockAndTime> CurrentObtainedLock in theObtainedLocksStorage)
                {
                    // The age counts from the start of the wait, so a lock that took 10 seconds to
                    // obtain is logged after only 5 more seconds held.
                    if (CurrentObtainedLock.Value.ShouldLog)
                    {
                        theLog.InfoFormat(@"Obtained: {0}", CurrentObtainedLock.Value);
                    }
                }
            }
            finally
            {
                Monitor.Exit(theObtainedLocksStorageLock);
            }
        }

        /// <summary>
        /// Stores the attempted lock for tracking purposes.
        /// </summary>
        /// <param name="objectToLockOn">The object to lock on.</param>
        protected static LockAndTime StoreAttemptedLock(
            SynchronizationLockObject objectToLockOn)
        {
            LockAndTime Result
                = null;
            try
            {
                // Taking the guard before the null check ensures that only one thread creates and
                // starts the timer.
                Monitor.Enter(theAttemptedLocksStorageLock);

                // Create the lock tracking timer.
                if (null == theLockTrackingTimer)
                {
                    // The arguments are the interval value 30000, a timer name, and OnTimerElapsed
                    // as the handler.
                    theLockTrackingTimer
                        = new Timer(
                            30000,
                            @"SynchronizationLockTimer",
                            OnTimerElapsed);
                    theLockTrackingTimer.Start();
                }

                // Stacks are captured if either flag is set; with TrackLocking on,
                // TrackLockingStacks off and no thread name set, records carry no stack.
                if (theTrackLockingStacks
                    || theTrackThreadNameStack)
                {
                    Result
                        = new LockAndTime(objectToLockOn, true);
                    theAttemptedLocksStorage[objectToLockOn.ID]
                        = Result;
                }
                else
                {
                    Result
                        = new LockAndTime(objectToLockOn, false);
                    theAttemptedLocksStorage[objectToLockOn.ID]
                        = Result;
                }

                // Returning inside the try still runs the finally block, so the guard is always
                // released.
                return Result;
            }
            finally
            {
                Monitor.Exit(theAttemptedLocksStorageLock);
            }
        }
    }
}
