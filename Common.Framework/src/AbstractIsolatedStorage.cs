/*
 * Keeps serialized objects as binary files in the current user's isolated store for this assembly,
 * one file per Guid under the directory and extension given by the settings. The constructor makes
 * sure that directory exists before any file operation runs. Derived classes create, read, update
 * and list files through the protected members, which all build paths with GetPath and share the
 * single store opened with the instance. Dispose closes that store, so no file operation should
 * follow it.
 */
using System;
using Common.Serialization;
using System.IO;
using System.IO.IsolatedStorage;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// Abstract base class for using the <see cref="IsolatedStorageFile"/> class.
	/// </summary>
	public abstract class AbstractIsolatedStorage : IDisposable
	{
		#region Abstract members

		/// <summary>
		/// Get the <see cref="ILog"/>.
		/// </summary>
		protected abstract ILog Log { get; }

		#endregion

		#region Fields and properties
		/// <summary>
		/// Opened when the instance is constructed and shared by every file operation; Dispose
		/// closes it.
		/// </summary>
		private readonly IsolatedStorageFile itsIsolatedStorage = IsolatedStorageFile.GetUserStoreForAssembly();
		private readonly IStorageSettings itsSettings;
		/// <summary>
		/// Only read by the ID property; file paths come from the id passed to each call, not from
		/// this value.
		/// </summary>
		private Guid itsID;
		private bool itsDisposed = false;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">An ID string uniquely identifying this store.</param>
		/// <param name="settings">Settings to know where to store data.</param>
		public AbstractIsolatedStorage(Guid id, IStorageSettings settings)
		{
			itsID = id;

			if (ReferenceEquals(settings, null)) throw new ArgumentNullException("settings argument may not be null");
			itsSettings = settings;

			// An empty location puts files at the root of the store, so no directory check or
			// creation is needed.
			if (itsSettings.StorageLocation == string.Empty) return;	// This means we're using the root of the isolated storage

			// Any failure here is logged and rethrown, so the object is never constructed with a
			// missing directory.
			try
			{
				// GetDirectoryNames() throws an IsolatedStorageException (well, doesn't actually throw the exception
				// itself, but rather throws its InnerException) if the directory doesn't exist.
				if (itsIsolatedStorage.GetDirectoryNames(itsSettings.StorageLocation).Length > 0) return;

				// Log is read here before any derived constructor body runs, so a derived Log must
				// not depend on state that such a body sets.
				Log.Debug(settings.StorageLocation + " does not exist. Will try to create it now.");

				itsIsolatedStorage.CreateDirectory(settings.StorageLocation);
				Log.Debug("Created " + settings.StorageLocation);
			}
			catch (Exception e)
			{
				Log.Error("Error occurred attempting to read storage location.", e);
				throw;
			}
		}
		#endregion

		#region Public interface
		/// <summary>
		/// Gets the ID identifying this instance.
		/// </summary>
		public virtual Guid ID { get { return itsID; } }

		/// <summary>
		/// Gets the <see cref="IsolatedStorageFile"/>.
		/// </summary>
		public virtual IsolatedStorageFile IsolatedStorage { get { return itsIsolatedStorage; } }

		/// <summary>
		/// Deletes the file with the specified ID.
		/// </summary>
		public virtual void Delete(Guid id)
		{
			itsIsolatedStorage.DeleteFile(GetPath(id));
		}
		#endregion

		#region IDisposable implementation

		/// <summary>
		/// Public Dispose method.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Protected dispose method.
		/// Expects to be overridden in derived classes.
		/// </summary>
		/// <param name="disposing"><code>true</code> when disposing managed resources; else, <code>false</code></param>
		/// <remarks>
		/// Derived classes should call this base method *last* in their own implementation,
		/// taking care to call the base method only while disposing is <code>true</code>.
		/// </remarks>
		/// <example>
		/// protected override void Dispose(bool disposing)
		/// {
		///    if (!itsDisposed)
		///    {
		///       if (disposing)
		///       {
		///          // Dispose managed resources in here, *but don't dispose the isolated storage handed in!*
		///          base.Dispose(disposing);
		///       }
		///       itsDisposed = true;
		///    }
		/// }
		/// </example>
		protected virtual void Dispose(bool disposing)
		{
			// Makes repeated Dispose calls do nothing after the first.
			if (itsDisposed) return;

			if (!ReferenceEquals(itsIsolatedStorage, null)) itsIsolatedStorage.Dispose();

			itsDisposed = true;
		}
		#endregion

		/// <summary>
		/// Gets the settings in use by this storage.
		/// </summary>
		protected virtual IStorageSettings Settings { get { return itsSettings; } }

		/// <summary>
		/// Create a new data file in isolated storage.
		/// </summary>
		/// <param name="objectToStore">The object to store.</param>
		/// <param name="id">The ID of the stored object.</param>
		protected virtual void CreateFile(object objectToStore, Guid id)
		{
			// CreateNew makes the stream throw when a file for this id already exists, so creating
			// never overwrites; UpdateFile uses Create, which replaces or makes the file.
			CreateOrUpdateFile(objectToStore, id, FileMode.CreateNew);
		}

		/// <summary>
		/// Retrieve stored data from isolated storage.
		/// </summary>
		/// <param name="id">ID of the stored object.</param>
		/// <returns>The stored object.</returns>
		protected virtual object RetrieveFile(Guid id)
		{
			String retrievalFile = GetPath(id);
			object returnValue;

			// Open throws when no file exists for the id, and the stream is closed even when
			// deserialization throws.
			using (Stream input = new IsolatedStorageFileStream(retrievalFile, FileMode.Open, itsIsolatedStorage))
			{
				SerializationHelper serializationHelper = new SerializationHelper();
				returnValue = serializationHelper.DeserializeFromBinary(input);
			}
			Log.Trace("Retrieved " + retrievalFile);
			return returnValue;
		}

		/// <summary>
		/// Update a stored file.
		/// </summary>
		/// <param name="objectToStore">The object to store.</param>
		/// <param name="id">ID of the stored object.</param>
		protected virtual void UpdateFile(object objectToStore, Guid id)
		{
			CreateOrUpdateFile(objectToStore, id, FileMode.Create);
		}

		/// <summary>
		/// Gets the name of the stored file.
		/// </summary>
		/// <param name="id">The id attached to the stored file.</param>
		protected virtual string GetPath(Guid id)
		{
			// Example: location "Data", extension "bin" and an id give "Data\<id>.bin", where the
			// id is written in the usual hyphenated 36-character Guid form.
			return Path.Combine(itsSettings.StorageLocation, id + "." + Settings.FileExtension);
		}

		/// <summary>
		/// Gets the ID from a full storage file path.
		/// </summary>
		/// <param name="filename">Storage file path.</param>
		protected virtual Guid GetID(string filename)
		{
			// Reverses GetPath by dropping the directory and the extension; a name that is not a
			// Guid makes the constructor throw.
			return new Guid(Path.GetFileNameWithoutExtension(filename));
		}

		/// <summary>
		/// Gets the file names of the stored objects.
		/// </summary>
		protected virtual String[] GetStoredFilenames()
		{
			// Example: location "Data", extension "bin" gives the pattern "Data\*.bin"; each
			// returned name can be passed to GetID, which ignores any directory part.
			string storageScheme = Path.Combine(Settings.StorageLocation, "*." + Settings.FileExtension);
			return itsIsolatedStorage.GetFileNames(storageScheme);
		}

		/// <summary>
		/// Create or update a file in isolated storage using serialization.
		/// </summary>
		/// <param name="objectToStore">The object to store.</param>
		/// <param name="id">The ID of the stored object.</param>
		/// <param name="fileMode">FileMode used to create or update file.</param>
		private void CreateOrUpdateFile(object objectToStore, Guid id, FileMode fileMode)
		{
			String storeFile = GetPath(id);
			// The stream is closed before the trace line, so a serialization failure propagates
			// without logging "Stored".
			using (Stream output = new IsolatedStorageFileStream(storeFile, fileMode, itsIsolatedStorage))
			{
				SerializationHelper serializationHelper = new SerializationHelper();
				serializationHelper.SerializeAsBinary(objectToStore, output);
			}
			Log.Trace("Stored " + storeFile + " using FileMode." + fileMode);
		}
	}
}
