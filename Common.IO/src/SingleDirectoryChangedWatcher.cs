using System;
using System.IO;
using Common.Framework;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// Changed watcher that watches at level of the passed in directory. 
    /// </summary>
    /// <remarks>
    /// <para>
    /// IncludeSubdirectories is false, so changes to files in subdirectories won't raise the changed event.
    /// </para>
    /// <para>
    /// Changed events will be raised by <see cref="SingleDirectoryChangedWatcher"/> only if the directories last modified timestamp changed.
    /// </para>
    /// </remarks>
    public class SingleDirectoryChangedWatcher : IWatcher, IDisposable
    {
        #region Logger

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(SingleDirectoryChangedWatcher));

        #endregion Logger

        #region Events

        /// <summary>
        /// Register to this event that will be raised when the watcher detects FileSystemEvents.Changed
        /// </summary>
        public event FileSystemEventHandler Changed;

        #endregion Events

        #region member variables
        
        /// <summary>
        /// The internal watcher that is wrapped.
        /// </summary>
        private FileSystemWatcher itsWatcher;

        /// <summary>
        /// The last written time for the directory watched.
        /// </summary>
        private DateTime itsLastChangedEventTime = MinimumDateTime.Value;

        #endregion member variables

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleDirectoryChangedWatcher"/> class.
        /// </summary>
        /// <param name="directoryPath">The directory to watch.</param>
        /// <remarks>
        /// The filter is *.*.
        /// </remarks>
        public SingleDirectoryChangedWatcher(string directoryPath)
        {
            theLog.InfoFormat("[SingleDirectoryWatcher(string directoryPath)] passed directoryPath of \"{0}\"", directoryPath);
            
            // FileSystemWatcher throws here if the directory does not exist.
            itsWatcher = new FileSystemWatcher(directoryPath);

            InitializeWatcher();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleDirectoryChangedWatcher"/> class.
        /// </summary>
        /// <param name="directoryPath">The directory to watch.</param>
        /// <param name="filter">The filter.</param>
        public SingleDirectoryChangedWatcher(string directoryPath, string filter)
        {
            theLog.InfoFormat("[SingleDirectoryWatcher] passed directoryPath of \"{0}\" and filter of \"{1}\"", directoryPath, filter);
            
            itsWatcher = new FileSystemWatcher(directoryPath, filter);

            InitializeWatcher();
        }

        #endregion constructors

        #region dispose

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

        #endregion dispose

        #region methods

        /// <summary>
        /// Starts watching for changes in FileSystem.  
        /// </summary>
        public virtual void StartWatching()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[StartWatching] called");
            }
            
            // Events are off until this is called, so constructing the watcher never reports
            // changes on its own.
            itsWatcher.EnableRaisingEvents = true;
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

            // Unsubscribing before disposing stops a late event from reaching this object during
            // teardown.
            itsWatcher.Changed -= OnChanged;
            new Disposer().Dispose(itsWatcher);
        }

        /// <summary>
        /// Handles disposing of unmanaged resources the component holds.
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[DisposeUnmanagedResources] called");
            }
        }

        /// <summary>
        /// Initializes the watcher.
        /// </summary>
        protected virtual void InitializeWatcher()
        {
            itsWatcher.Changed += OnChanged;
            // Raising events is left off so subscribers can attach before StartWatching turns it
            // on.
            itsWatcher.EnableRaisingEvents = false;
            itsWatcher.IncludeSubdirectories = false; 
            // Only last-write changes are reported, so renames, creations and attribute changes
            // alone raise nothing.
            itsWatcher.NotifyFilter = NotifyFilters.LastWrite;
        }

        /// <summary>
        /// Called when the child watcher detects a changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.IO.FileSystemEventArgs"/> instance containing the event data.</param>
        protected virtual void OnChanged(object sender, FileSystemEventArgs e)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[OnChanged] called");
            }

            // Because sometimes the Changed event is fired 2 or more at the same time, we only
            // notify when the directory itself was modified.

            var directoryLastWriteTime = Directory.GetLastWriteTime(itsWatcher.Path);

            // Several events with the same directory timestamp, for example 3 events at 10:00:01,
            // collapse into one notification.
            if (itsLastChangedEventTime.Equals(directoryLastWriteTime))
            {
                return;
            }

            itsLastChangedEventTime = directoryLastWriteTime;

            // If there are any event subscribers, notify them and pass the event.

            if (!ReferenceEquals(Changed, null))
            {
                Changed(sender, e);
            }
        }

        #endregion methods
    }
}
