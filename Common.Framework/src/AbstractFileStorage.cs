/*
 * Stores objects as binary files named after their GUID inside the folder given by the storage
 * settings. The constructor makes sure that folder exists, and create, update, retrieve and delete
 * all turn an ID into a path through GetPath and GetFilename. GetID and GetStoredFilenames work
 * the other way, from files on disk back to IDs.
 */
using System;
using Common.Logging;
using Common.Serialization;
using System.IO;

namespace Common.Framework 
{
	public abstract class AbstractFileStorage
	{
        
		protected readonly IStorageSettings itsSettings;
		protected abstract ILog Log { get; }
		private Guid itsID;
		public virtual Guid ID
		{
			get
			{
				return itsID;
			}
		}

		public virtual IStorageSettings Settings
		{
			get
			{
				return itsSettings;
			}
		}

		public AbstractFileStorage(Guid guid, IStorageSettings settings)
		{
			itsID = guid;
			if(settings == null) throw new ArgumentNullException("settings argument may not be null");
			// InitializeStorage runs before itsSettings is assigned, so overrides must read the
			// settings parameter, not Settings. Being a virtual call from the constructor, it also
			// runs before any subclass constructor body, including whatever backs Log.
			InitializeStorage(settings);
			itsSettings = settings;
		}

		public virtual void Delete(Guid id)
		{
			string path = GetPath(id);
			File.Delete(path);
			Log.Trace("Deleted " + path);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing){}

		protected virtual void InitializeStorage(IStorageSettings settings)
		{
			if(! Directory.Exists(settings.StorageLocation))
			{
				Log.Debug(settings.StorageLocation + " does not exist. Will try to create it now.");
				try
				{
					Directory.CreateDirectory(settings.StorageLocation);
				}
				catch(Exception e)
				{
					Log.Error("Error occurred attempting to create storage location.", e);
					throw;
				}
				Log.Debug("Created " + settings.StorageLocation);
			}
		}

		protected virtual void Create(Guid id, object objectToStore)
		{
			// With CreateNew, the stream constructor throws IOException if a file for this ID
			// already exists, whereas Update's FileMode.Create overwrites an existing file or
			// creates a new one.
			CreateOrUpdateFile(id, objectToStore, FileMode.CreateNew);
		}

		protected virtual object RetrieveObject(Guid id)
		{
			string path = GetPath(id);
			object retrieved;
			// FileMode.Open throws FileNotFoundException when nothing is stored under this ID.
			using (FileStream fs = new FileStream(path, FileMode.Open))
			{
				retrieved = new SerializationHelper().DeserializeFromBinary(fs);
			}
			Log.Trace("Retrieved " + path);
			return retrieved;
		}

		protected virtual void Update(Guid id, object objectToStore)
		{
			CreateOrUpdateFile(id, objectToStore, FileMode.Create);
		}

		protected virtual string GetPath(Guid id)
		{
			return Path.Combine(itsSettings.StorageLocation, GetFilename(id));
		}

		protected virtual string GetFilename(Guid id)
		{
			// Extension "dat" gives the hyphenated GUID followed by ".dat". GetID reverses this
			// and throws FormatException for names that are not a GUID.
			return id + "." + Settings.FileExtension;
		}

		protected virtual Guid GetID(string filename)
		{
			return new Guid(Path.GetFileNameWithoutExtension(filename));
		}

		protected virtual string[] GetStoredFilenames()
		{
			// Directory.GetFiles returns full paths rather than bare names.
			return Directory.GetFiles(Settings.StorageLocation, "*." + Settings.FileExtension);
		}

		private void CreateOrUpdateFile(Guid id, object objectToStore, FileMode fileMode)
		{
			string path = GetPath(id);
			Log.Trace((FileMode.CreateNew.Equals(fileMode) ? "Created " : "Updated ") + path);
			using (FileStream fs = new FileStream(path, fileMode))
			{
				new SerializationHelper().SerializeAsBinary(objectToStore, fs);
			}
		}
	}
}
