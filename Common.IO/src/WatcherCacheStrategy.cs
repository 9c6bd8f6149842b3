using System;
using Common.Framework;
using Common.Logging;
using System.IO;

namespace Common.IO
{
    /// <summary>
    /// A cache strategy that refreshes if a file has been modified.
    /// </summary>
    public class WatcherCacheStrategy : ICacheStrategy<object>, IDisposable
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(WatcherCacheStrategy));

        #region Fields

        /// <summary>
        /// Is it time to refresh?
        /// </summary>
        private bool itsShouldRefresh;

        /// <summary>
        /// Guards the flag and the change counts.
        /// </summary>
        private readonly object itsLock = new object();

        /// <summary>
        /// The number of changes reported by the watcher.
        /// </summary>
        private int itsChangeCount;

        /// <summary>
        /// The change count seen by the last check.
        /// </summary>
        private int itsSeenChangeCount;

        /// <summary>
        /// The watcher.
        /// </summary>
        private IWatcher itsWatcher;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WatcherCacheStrategy"/> class.
        /// </summary>
        /// <param name="watcher">The watcher.</param>
        public WatcherCacheStrategy(IWatcher watcher)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[WatcherCacheStrategy] called");
            }

            if (ReferenceEquals(watcher, null))
            {
                throw new ArgumentNullException("watcher");
            }

            itsWatcher = watcher;
            // The handler is attached here and removed only in Dispose, so an undisposed strategy
            // stays reachable from the watcher.
            watcher.Changed += OnWatcherChanged;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Determines whether [should refresh] [the specified state].
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>
        /// 	<c>true</c> if [should refresh] [the specified state]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool ShouldRefresh(object state)
        {
            // The flag stays true from the first change until Refresh is called, however many
            // changes arrive in between.
            lock (itsLock)
            {
                itsSeenChangeCount = itsChangeCount;
                return itsShouldRefresh;
            }
        }

        /// <summary>
        /// Refreshes the specified state.
        /// </summary>
        /// <param name="state">The state.</param>
        public virtual void Refresh(object state)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[Refresh] called");
            }
            
            // A change that arrives after the caller's last check keeps the flag set, so it is
            // picked up on the next check.
            lock (itsLock)
            {
                if (itsChangeCount == itsSeenChangeCount)
                {
                    itsShouldRefresh = false;
                }
            }
        }

        #endregion Methods

        #region IDisposable Members

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[Dispose()] called");
            }
            
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="isDisposing">if set to <c>true</c> [is disposing].</param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[Dispose(bool isDisposing)] called");
            }

            if (isDisposing)
            {
                DisposeManagedResources();
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Disposes the managed resources.
        /// </summary>
        protected virtual void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[DisposeManagedResources] called");
            }
            
            // Unsubscribing is the only cleanup; the watcher itself is not disposed because this
            // class does not own it.
            itsWatcher.Changed -= OnWatcherChanged;
        }

        /// <summary>
        /// Disposes the unmanaged resources.
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[DisposeUnmanagedResources] called");
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when the watcher changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.IO.FileSystemEventArgs"/> instance containing the event data.</param>
        protected virtual void OnWatcherChanged(object sender, FileSystemEventArgs e)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[OnWatcherChanged] called");
            }
            
            // The flag is written from the watcher's event thread under the lock, and read from
            // the caller's thread.
            lock (itsLock)
            {
                itsChangeCount++;
                itsShouldRefresh = true;
            }
        }

        #endregion Event Handlers
    }
}
