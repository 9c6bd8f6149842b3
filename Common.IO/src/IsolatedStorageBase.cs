/*
 * Confines a store supplied by a subclass to one subfolder. Every call that takes a path first
 * prefixes it with that folder through GetRelativePath, then passes it on. The wrapped store is
 * fetched on first use through the IsolatedStorage property, which runs InitializeIsolatedStorage:
 * it gets the store from GetIsolatedStorage, then VerifyIsolatedStorage creates the subfolder if
 * it is missing. DeleteDirectory and DeleteFile check for existence through the public listing
 * methods, so they see the same prefixed paths. Disposal touches only the stored field, so
 * disposing before any use does not create a store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;

using Common.Framework;
using Common.Logging;

namespace Common.IO
{
    public abstract class IsolatedStorageBase : MarshalByRefObject, IIsolatedStorage, IDisposable
    {
        /// <summary>
        /// Supplies the underlying store. It is called from InitializeIsolatedStorage on first
        /// access, and its result is then checked for the subfolder.
        /// </summary>
        protected abstract IIsolatedStorage GetIsolatedStorage();

        /// <summary>
        /// Chains with an empty string, which the other constructor turns into "." so that all work
        /// happens at the store root.
        /// </summary>
        protected IsolatedStorageBase() 
            : this(string.Empty)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IsolatedStorageBase] called");
        }

        protected IsolatedStorageBase(string directory)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IsolatedStorageBase(string directory)] called");

            // Null or empty becomes ".", which VerifyIsolatedStorage never tries to create. With
            // "." a name like "a.txt" combines to ".\a.txt" on Windows.
            itsDirectory = String.IsNullOrEmpty(directory) ? "." : directory;
        }

        #region IIsolatedStorage Members

        /// <summary>
        /// Like the other identity and size members, this reads the wrapped store, so the first
        /// read also triggers store creation and subfolder verification.
        /// </summary>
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
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[CreateDirectory] {0}", directory);

            String innerDirectory = GetRelativePath(directory);

            IsolatedStorage.CreateDirectory(innerDirectory);
        }

        public virtual void DeleteDirectory(String directory)
        {
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[DeleteDirectory] {0}", directory);

            // Deletion goes ahead only if the listing for this name is non-empty, so a request for
            // a missing folder returns quietly without reaching the store. The name is passed here
            // unprefixed because GetDirectoryNames adds the prefix itself.
            String[] directories = GetDirectoryNames(directory);

            if (CollectionHelper.IsEmpty(directories))
            {
                return;
            }

            String innerDirectory = GetRelativePath(directory);

            IsolatedStorage.DeleteDirectory(innerDirectory);
        }

        public virtual void DeleteFile(String fileName)
        {
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[DeleteFile] {0}", fileName);

            // The same guard as DeleteDirectory: a file that is not listed returns quietly, and
            // GetFileNames applies the prefix.
            if (CollectionHelper.IsEmpty(GetFileNames(fileName)))
            {
                return;
            }

            String innerFileName = GetRelativePath(fileName);

            IsolatedStorage.DeleteFile(innerFileName);
        }

        public virtual String[] GetDirectoryNames(String searchPattern)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetDirectoryNames] called");

            // The pattern is prefixed as well, so "*.xml" with Directory "Data" becomes
            // "Data\*.xml". The store's results are returned unchanged.
            String innerSearchPattern = GetRelativePath(searchPattern);

            String[] directories = IsolatedStorage.GetDirectoryNames(innerSearchPattern);

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[GetDirectoryNames] {0}: {1}", searchPattern, CollectionHelper.GetStringFromItemsInEnumerable(directories, ',', true));

            return directories;
        }

        public virtual String[] GetFileNames(String searchPattern)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetFileNames] called");

            String innerSearchPattern = GetRelativePath(searchPattern);

            String[] fileNames = IsolatedStorage.GetFileNames(innerSearchPattern);

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[GetFileNames] {0}: {1}", searchPattern, CollectionHelper.GetStringFromItemsInEnumerable(fileNames, ',', true));

            return fileNames;
        }

        public virtual IStream OpenFile(String fileName)
        {
            return OpenFile(fileName, FileMode.OpenOrCreate);
        }

        public virtual IStream OpenFile(String fileName, FileMode fileMode)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OpenFile] called");

            String innerFileName = GetRelativePath(fileName);

            // This logs the prefixed name, which is the path the store actually receives.
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[OpenFile] {0} ({1})", innerFileName, fileMode);

            return IsolatedStorage.OpenFile(innerFileName, fileMode);
        }

        public virtual void Remove()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Remove] called");

            IsolatedStorage.Remove();
        }

        #endregion

        #region Protected Properties

        protected virtual String Directory
        {
            get
            {
                return itsDirectory;
            }
        }

        protected virtual Disposer Disposer
        {
            get 
            {
                return itsDisposer;
            }
        }

        protected virtual IIsolatedStorage IsolatedStorage
        {
            get
            {
                // The field is passed by reference with InitializeIsolatedStorage as the factory,
                // so the factory's result can be kept in itsIsolatedStorage. Every member above
                // reaches the store through here.
                return LazyFactory.Get(ref itsIsolatedStorage, InitializeIsolatedStorage);
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Managed and unmanaged cleanup each run in their own try, so a failure in the first still
        /// lets the second run. Errors are logged and not rethrown.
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

            // This uses the field, not the IsolatedStorage property, so disposal never triggers
            // creation of a store.
            Disposer.Dispose(itsIsolatedStorage);
        }

        protected virtual void DisposeUnmanagedResources()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
        }

        protected virtual String GetRelativePath(String fileOrDirectoryName)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetRelativePath] called");

            // Path.Combine joins with the platform separator, for example "Data" and "a.txt" give
            // "Data\a.txt". A null name makes it throw ArgumentNullException.
            String relativePath = Path.Combine(Directory, fileOrDirectoryName);

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[GetRelativePath] returning {0}", relativePath);

            return relativePath;
        }

        protected virtual IIsolatedStorage InitializeIsolatedStorage()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[InitializeIsolatedStorage] called");

            IIsolatedStorage isolatedStorage = GetIsolatedStorage();

            VerifyIsolatedStorage(isolatedStorage);

            return isolatedStorage;
        }

        protected virtual void VerifyIsolatedStorage(IIsolatedStorage storage)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[VerifyIsolatedStorage] called");

            // The raw store is checked directly because Directory is already the full relative
            // name. A non-empty listing means the folder exists, and "." is skipped as the root.
            if (Object.Equals(Directory, ".") || !CollectionHelper.IsEmpty(storage.GetDirectoryNames(Directory)))
            {
                return;
            }

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[VerifyIsolatedStorage] creating {0}", Directory);

            storage.CreateDirectory(Directory);
        }

        #endregion

        #region Private Properties

        private static ILog theLog = new LoggerManager().GetLogger(typeof(IsolatedStorageBase));

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes managed resources, then unmanaged ones, then tells the GC that no finalization
        /// is needed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Members

        private String itsDirectory;
        private Disposer itsDisposer = new Disposer();
        /// <summary>
        /// This stays null until the IsolatedStorage property is first read.
        /// </summary>
        private IIsolatedStorage itsIsolatedStorage;

        #endregion
    }
}
