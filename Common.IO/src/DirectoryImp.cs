using System;
using System.IO;
using System.Diagnostics.CodeAnalysis;

using Common.Logging;
using System.Threading;

namespace Common.IO
{
	/// <summary>
	/// Stateless apart from the shared static logger, so one instance can be reused across callers
	/// and serialized without carrying file system state.
	/// </summary>
	[Serializable]
	public class DirectoryImp
		: IDirectory
	{
		public DirectoryImp ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[DirectoryImp] called");
		}

		#region IDirectory Members

		/// <summary>
		/// Creates a directory with the specified path;
		/// does nothing if one already exists.
		/// </summary>
		public virtual void Create ( string path )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[Create] passed path: {0}", path);
			// Checking first keeps the call a no-op when the folder exists; CreateDirectory also
			// creates any missing parent folders.
			if (!this.Exists(path))
				Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Delets the directory at the specified path.
		/// Deleting an already deleted or non-existent
		/// directory does nothing.
		/// </summary>
		public virtual void Delete ( string path )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[Delete] passed path: {0}", path);
			// A missing folder is treated as already deleted, so callers need not check first.
			if ( this.Exists(path) )
			{
				//
				// Attempt the delete once and then sleep and 
				// attempt it again, try to work around any file locking
				// issues
				//
				try
				{
					// Recursive delete removes every file and sub-folder beneath the path.
					Directory.Delete(path, true);
				}
				catch ( Exception )
				{
					// A file briefly held open by another process often releases within this
					// pause; if the second attempt also fails, its exception reaches the caller.
					Thread.Sleep(100);
					Directory.Delete(path, true);
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if the directory exists or not.
		/// </summary>
		public virtual bool Exists ( string directoryPath )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Exists] called");
			return Directory.Exists(directoryPath);
		}

		/// <summary>
		/// Returns all the paths to the sub-directories
		/// contained in the directory located at the
		/// <c>directoryPath</c>.
		/// </summary>
		public virtual PathCollection GetDirectories ( string directoryPath )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetDirectories] passed directory path of {0}", directoryPath);
			// A missing folder yields an empty collection rather than an exception, so callers can
			// always enumerate the result.
			if ( this.Exists(directoryPath) == false )
				return new PathCollection();
			return this.InternalGetPaths(directoryPath, new PathCollection(), Directory.GetDirectories);
		}

		/// <summary>
		/// Returns all the paths to the sub-directories
		/// contained in the directory located at the
		/// <c>directoryPath</c> and all the children of
		/// those sub-directories.
		/// </summary>
		public virtual PathCollection GetDirectoriesRecursively ( string directoryPath )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetDirectoriesRecursively] passed directory path of {0}", directoryPath);
			if ( this.Exists(directoryPath) == false )
				return new PathCollection();
			// Only the top level is checked for existence; folders found during the walk are
			// listed as they are reached.
			return this.InternalGetPathsRecursively(directoryPath, new PathCollection(), Directory.GetDirectories);
		}

		/// <summary>
		/// Returns all the paths of the files contained in the
		/// directory located at the <c>directoryPath</c>.
		/// </summary>
		public virtual PathCollection GetFiles ( string directoryPath )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetFiles] passed directoryPath of {0}", directoryPath);
			if ( this.Exists(directoryPath) == false )
				return new PathCollection();
			return this.InternalGetPaths(directoryPath, new PathCollection(), Directory.GetFiles);
		}

		public virtual PathCollection GetFiles ( string directoryPath, string searchPattern )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetFiles(string directoryPath, string filePattern)] passed directoryPath: {0}; filePattern: {1}", directoryPath, searchPattern);
			if ( this.Exists(directoryPath) == false )
				return new PathCollection();
			// The pattern uses the file system wildcard rules, so "*.txt" matches every file
			// ending in ".txt" in this folder only.
			return this.InternalGetPaths(directoryPath, new PathCollection(), searchPattern, Directory.GetFiles);
		}

		/// <summary>
		/// Returns all the paths of the files contained in the
		/// directory located at the <c>directoryPath</c> and all
		/// the sub-directories of that directory.
		/// </summary>
		public virtual PathCollection GetFilesRecursively ( string directoryPath )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetFiles] passed directoryPath of {0}", directoryPath);
			if ( this.Exists(directoryPath) == false )
				return new PathCollection();
			return this.InternalGetPathsRecursively(directoryPath, new PathCollection(), Directory.GetFiles);
		}

		/// <summary>
		/// Returns all the paths of the files contained in the
		/// directory located at the <c>directoryPath</c> and all
		/// the sub-directories of that directory conforming to the
		/// pattern located at <c>searchPattern</c>.
		/// </summary>
		public virtual PathCollection GetFilesRecursively ( string directoryPath, string searchPattern )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[GetFilesRecursively(string directoryPath, string filePattern)] passed directoryPath: {0}; filePattern: {1}", directoryPath, searchPattern);
			if ( this.Exists(directoryPath) == false )
				return new PathCollection();
			return this.InternalGetPathsRecursively(directoryPath, new PathCollection(), searchPattern, Directory.GetFiles);
		}
		#endregion

		/// <summary>
		/// Appends into the caller's collection and returns that same instance, so results from
		/// several calls can be gathered into one list.
		/// </summary>
		protected virtual PathCollection InternalGetPaths ( string directoryPath, PathCollection pathsToAddTo, Find findMethod )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[InternalGetPaths] passed directoryPath of {0} and pathsToAddTo with {1} paths", directoryPath, pathsToAddTo.Count);
			string[] entries = findMethod(directoryPath);
			string entry;
			for ( int i = 0; i < entries.Length; i++ )
			{
				entry = entries[i];
				pathsToAddTo.Add(entry);
			}
			return pathsToAddTo;
		}

		protected virtual PathCollection InternalGetPaths ( string directoryPath, PathCollection pathsToAddTo, string searchPattern, FindMatchingPattern findMethod )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[InternalGetPaths] passed directoryPath of {0} and pathsToAddTo with {1} paths and searchPattern of {2}", directoryPath, pathsToAddTo.Count, searchPattern);
			string[] entries = findMethod(directoryPath, searchPattern);
			string entry;
			for ( int i = 0; i < entries.Length; i++ )
			{
				entry = entries[i];
				pathsToAddTo.Add(entry);
			}
			return pathsToAddTo;
		}

		/// <summary>
		/// Depth first: the entries of a folder are added before those of its children, so for a/b
		/// the order is a's entries, then b's. The list of folders to descend into always comes
		/// from Directory.GetDirectories, whatever findMethod returns.
		/// </summary>
		protected virtual PathCollection InternalGetPathsRecursively ( string directoryPath, PathCollection pathsToAddTo, Find findMethod )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[InternalGetPathsRecursively] passed directoryPath of {0} and pathsToAddTo with {1} paths", directoryPath, pathsToAddTo.Count);
			InternalGetPaths(directoryPath, pathsToAddTo, findMethod);
			string[] dirs = Directory.GetDirectories(directoryPath);
			string dir;
			for ( int i = 0; i < dirs.Length; i++ )
			{
				dir = dirs[i];
				InternalGetPathsRecursively(dir, pathsToAddTo, findMethod);
			}
			return pathsToAddTo;
		}

		/// <summary>
		/// The same search pattern applies at every level; folder names are never matched against
		/// it when choosing where to descend.
		/// </summary>
		protected virtual PathCollection InternalGetPathsRecursively ( string directoryPath, PathCollection pathsToAddTo, string searchPath, FindMatchingPattern findMethod )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[InternalGetPathsRecursively] passed directoryPath of {0} and pathsToAddTo with {1} paths and searchPath of {2}", directoryPath, pathsToAddTo.Count, searchPath);
			InternalGetPaths(directoryPath, pathsToAddTo, searchPath, findMethod);
			string[] dirs = Directory.GetDirectories(directoryPath);
			string dir;
			for ( int i = 0; i < dirs.Length; i++ )
			{
				dir = dirs[i];
				InternalGetPathsRecursively(dir, pathsToAddTo, searchPath, findMethod);
			}
			return pathsToAddTo;
		}
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DirectoryImp));

		/// <summary>
		/// Matches the shape of Directory.GetFiles and Directory.GetDirectories so either can be
		/// passed in.
		/// </summary>
		protected delegate string[] Find ( string path );

		protected delegate string[] FindMatchingPattern ( string path, string searchPattern );
	}
}
