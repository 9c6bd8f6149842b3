/*
 * Wraps an event wait handle, made by a subclass through CreateWaitHandle, behind signal, reset
 * and wait calls. The handle is created lazily on first use under a per-instance lock. Dispose
 * closes it and sets a flag under the same lock, so later uses cannot create a new one. After
 * disposal Signal and Unsignal throw ObjectDisposedException, while the waits catch it and return
 * false.
 */
using System;
using System.Threading;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Provides a base implementation of a WorkSignaling object for sharing common functionality.
    /// </summary>
    public abstract class WorkSignalBase : IWorkSignal, IDisposable
    {
        #region Constructors
        protected WorkSignalBase()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[WorkSignalBase] called");
        }
        #endregion

        #region IDisposable Methods
        public virtual void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Dispose() called");

            Dispose(true);

            GC.SuppressFinalize(this);
        }
        #endregion

        #region IWorkSignal Methods
        /// <summary>
        /// Signals the waiters.
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        public virtual bool Signal()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Signal() called");

            // Set wakes waiters according to the kind of event the subclass creates; an auto-reset
            // event releases one waiter and then resets itself.
            return this.WaitHandle.Set();
        }

        /// <summary>
        /// Unsignals
        /// </summary>
        /// <exception cref="ObjectDisposedException"></exception>
        public virtual bool Unsignal()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Unsignal() called");

            return this.WaitHandle.Reset();
        }

        /// <summary>
        /// Waits for WaitSignal to be "Signaled"
        /// </summary>
        public virtual bool WaitForSignal()
        {
            try
            {
                if (theLog.IsTraceEnabled) theLog.Trace("WaitForSignal() called");

                // Blocks with no timeout; a disposed signal yields false instead of an exception.
                return this.WaitHandle.WaitOne();
            }
            catch (ObjectDisposedException ex)
            {
                if (theLog.IsDebugEnabled) theLog.DebugFormat("[WaitForSignal] {0}", ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Waits for WaitSignal to be "Signaled"
        /// </summary>
        public virtual bool WaitForSignal(int timeoutInMilliseconds)
        {
            try
            {
                if (theLog.IsDebugEnabled) theLog.DebugFormat("WaitForSignal(int timeoutInMilliseconds) called with {0} for timeoutInMilliseconds",
                                    timeoutInMilliseconds);

                // Returns false both when the timeout passes without a signal and when the signal
                // is disposed, so callers cannot tell the two apart from the result.
                return this.WaitHandle.WaitOne(timeoutInMilliseconds, false);
            }
            catch (ObjectDisposedException ex)
            {
                if (theLog.IsDebugEnabled) theLog.DebugFormat("[WaitForSignal(int timeoutInMilliseconds)] {0}", ex.Message);

                return false;
            }
        }
        #endregion

        #region Members
        /// <summary>
        /// Provides a WaitHandle with lazy and thread safe initialization
        /// </summary>
        protected virtual EventWaitHandle WaitHandle
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("WaitHandle getter called");

                // This is double-checked creation. The unlocked test keeps the common path free of
                // the lock, and the second test inside the lock stops two threads that both saw
                // null from each creating a handle.
                if (ReferenceEquals(itsWaitHandle, null))
                {
                    lock (itsLockObject)
                    {
                        if (ReferenceEquals(itsWaitHandle, null))
                        {
                            // Dispose leaves the handle null, so without this check the next
                            // access would quietly create a fresh handle for a disposed signal.
                            if (itsIsDisposed) throw new ObjectDisposedException("IWorkSignal instance has already been disposed.");

                            itsWaitHandle = CreateWaitHandle();
                        }
                    }
                }
                return itsWaitHandle;
            }
        }

        /// <summary>
        /// Clean up of created waithandle.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Dispose(bool isDisposing called");

            // With isDisposing false nothing is released, so only the public Dispose path closes
            // the handle.
            if (isDisposing)
            {
                lock (itsLockObject)
                {
                    if (!ReferenceEquals(itsWaitHandle, null)) itsWaitHandle.Close();

                    // This flag is set inside the same lock that guards creation, so a getter that
                    // reaches the lock after this point throws rather than creating a new handle.
                    itsIsDisposed = true;
                    itsWaitHandle = null;
                }
            }
        }

        /// <summary>
        /// Abstract Factory Method for WaitHandle
        /// </summary>
        /// <returns>EventWaitHandle</returns>
        protected abstract EventWaitHandle CreateWaitHandle(); 
        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(WorkSignalBase));

        /// <summary>
        /// Guards both lazy creation and disposal of the handle.
        /// </summary>
        private Object itsLockObject = new Object();

        private EventWaitHandle itsWaitHandle;

        private bool itsIsDisposed;
        #endregion
    }
}
