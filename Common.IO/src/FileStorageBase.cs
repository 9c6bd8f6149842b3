/*
 * Gives each file store a directory named after it under a base path from the subclass, and
 * creates that directory on construction if it is missing.
 */
using System;
using System.IO;
using Common.Logging;

namespace Common.IO
{
	[Serializable]
	public abstract class FileStorageBase : IFileStorage
	{
		static ILog theLog = new LoggerManager().GetLogger(typeof(FileStorageBase));
		private string itsPath;
		protected abstract string BasePath { get; }
		
		protected FileStorageBase(string name) 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[FileStorageBase] called");

			// BasePath is read here before any derived constructor body runs, so its getter must
			// not depend on fields that the subclass constructor sets.
			itsPath = System.IO.Path.Combine(BasePath, name);
			// create this directory if it doesn't exists.
			if (!Directory.Exists(Path))
				Directory.CreateDirectory(Path);
		}
		public virtual string Path 
		{
			get 
			{
				return itsPath;
			}
		}
	}
}
