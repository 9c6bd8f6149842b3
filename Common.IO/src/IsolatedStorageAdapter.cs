/*
 * Wraps a System.IO.IsolatedStorage.IsolatedStorageFile behind IIsolatedStorage, passing each call
 * straight to it with a trace log line. Paths are used exactly as given, with no folder prefix
 * added. OpenFile builds an IsolatedStorageFileStream on the wrapped store and hands it to
 * GetStream, which wraps it as an IStream, so a subclass can change the stream type by overriding
 * GetStream. The store passed in or created by the constructors is disposed along with the
 * adapter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

using Common.Framework;
using Common.Logging;

namespace Common.IO
{
    public class IsolatedStorageAdapter : MarshalByRefObject, IIsolatedStorage, IDisposable
    {
        /// <summary>
        /// The default is the per-user, per-assembly store.
        /// </summary>
        public IsolatedStorageAdapter()
            : this(IsolatedStorageScope.User | IsolatedStorageScope.Assembly)
        {
        }

        /// <summary>
        /// IsolatedStorageFile.GetStore opens the store for the given scope. Both evidence types
        /// are left null, so the store is chosen from the scope alone.
        /// </summary>
        public IsolatedStorageAdapter(IsolatedStorageScope scope) 
            : this(IsolatedStorageFile.GetStore(scope, (Type)null, (Type)null))
        {
        }

        /// <summary>
        /// The store is kept as given. Since DisposeManagedResources hands it to Disposer, a caller
        /// that passes its own store should not dispose it separately.
        /// </summary>
        public IsolatedStorageAdapter(IsolatedStorageFile storage)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IsolatedStorageAdapter] called");

            itsIsolatedStorage = storage;
        }

        #region IIsolatedStorage Members

        public virtual Object ApplicationIdentity
        {
            get
            {
                return IsolatedStorage.ApplicationIdentity;
            }
        }

        public virtual Object AssemblyIdentity
        {
            get
            {
                return IsolatedStorage.AssemblyIdentity;
            }
        }

        public virtual UInt64 CurrentSize
        {
            get
            {
                return IsolatedStorage.CurrentSize;
            }
        }

        public virtual Object DomainIdentity
        {
            get
            {
                return IsolatedStorage.DomainIdentity;
            }
        }

        public virtual UInt64 MaximumSize
        {
            get
            {
                return IsolatedStorage.MaximumSize;
            }
        }

        public virtual IsolatedStorageScope Scope
        {
            get
            {
                return IsolatedStorage.Scope;
            }
        }

        public virtual void Close()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Close] called");

            IsolatedStorage.Close();
        }

        public virtual void CreateDirectory(String directory)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateDirectory] called");

            IsolatedStorage.CreateDirectory(directory);
        }

        public virtual void DeleteDirectory(String directory)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DeleteDirectory] called");

            IsolatedStorage.DeleteDirectory(directory);
        }

        public virtual void DeleteFile(String fileName)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DeleteFile] called");

            IsolatedStorage.DeleteFile(fileName);
        }

        public virtual String[] GetDirectoryNames(String searchPattern)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetDirectoryNames] called");

            return IsolatedStorage.GetDirectoryNames(searchPattern);
        }

        public virtual String[] GetFileNames(String searchPattern)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetFileNames] called");

            return IsolatedStorage.GetFileNames(searchPattern);
        }

        /// <summary>
        /// FileMode.OpenOrCreate opens an existing file or creates an empty one, so this overload
        /// does not fail just because the name is absent.
        /// </summary>
        public virtual IStream OpenFile(String fileName)
        {
            return OpenFile(fileName, FileMode.OpenOrCreate);
        }

        public virtual IStream OpenFile(String fileName, FileMode fileMode)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OpenFile] called");

            // The stream is opened against the wrapped store rather than the default store, so
            // relative names resolve inside this adapter's scope.
            return GetStream(new IsolatedStorageFileStream(fileName, fileMode, IsolatedStorage));
        }

        public virtual void Remove()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Remove] called");

            IsolatedStorage.Remove();
        }

        #endregion

        #region Protected Properties

        protected virtual Disposer Disposer
        {
            get
            {
                return itsDisposer;
            }
        }

        protected virtual IsolatedStorageFile IsolatedStorage
        {
            get 
            {
                return itsIsolatedStorage;
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// As in IsolatedStorageBase, each cleanup stage is isolated in its own try, and exceptions
        /// are logged instead of propagated out of Dispose.
        /// </summary>
        protected void Dispose(Boolean isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

            if (isDisposing)
            {
                try
                {
                    DisposeManagedResources();
                }
                catch (Exception ex)
                {
                    theLog.Error("[Dispose]", ex);
                }
            }

            try
            {
                DisposeUnmanagedResources();
            }
            catch (Exception ex)
            {
                theLog.Error("[Dispose]", ex);
            }
        }

        protected virtual void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");

            // The store is handed to Disposer whether it was created in the constructor or
            // supplied by the caller.
            Disposer.Dispose(itsIsolatedStorage);
        }

        protected virtual void DisposeUnmanagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
        }

        protected virtual IStream GetStream(Stream stream)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetStream] called");

            // This is the single place where raw streams become IStream, and both OpenFile
            // overloads end here.
            return new FileStreamImp(stream);
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Shared by all instances. It is created once when the type is initialized.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(IsolatedStorageAdapter));

        #endregion

        #region IDisposable Members

        /// <summary>
        /// This calls Dispose(true) and then suppresses finalization, matching IsolatedStorageBase.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Members

        private Disposer itsDisposer = new Disposer();
        /// <summary>
        /// This is set once in the constructor and never reassigned.
        /// </summary>
        private IsolatedStorageFile itsIsolatedStorage;

        #endregion
    }
}
