using System;
using System.Security;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A path that falls back to a safe directory when the passed one cannot be used.
    /// </summary>
    [Serializable]
    public class ProtectedPath
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ProtectedPath));

        /// <summary>
        /// The directory path.
        /// </summary>
        private string itsDirectory = String.Empty;

        /// <summary>
        /// The file name.
        /// </summary>
        private string itsFileName = String.Empty;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtectedPath"/> class.
        /// </summary>
        /// <param name="path">The path.</param>
        public ProtectedPath(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ProtectedPath] called");
            }

            // The path is made absolute first so the directory and file name below are split from
            // the same full form; a null, empty or invalid path is swapped for the fallback
            // directory.
            path = AdjustOriginalPath(path);

            // The directory and the file name are worked out separately, so FileName is empty
            // whenever the file does not exist yet, even if the directory does.
            itsDirectory = GetSafeDirectory(path);
            itsFileName = GetSafeFileName(path);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Adjusts the path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>An adjusted path.</returns>
        protected virtual string AdjustOriginalPath(string path)
        {
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    return GetProtectedPath();
                }

                // GetFullPath throws on invalid characters or a denied path, which sends control
                // to the fallback below.
                return Path.GetFullPath(path);
            }
            catch (Exception)
            {
                return GetProtectedPath();
            }
        }

        /// <summary>
        /// Gets the directory path without any traling slash.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The directory path without any traling slash.</returns>
        protected virtual string GetDirectoryWithoutTrailingSlash(string path)
        {
            // Only a backslash is trimmed, so a path ending in a forward slash is kept as is; a
            // root such as C:\ keeps its backslash.
            if (path.EndsWith(@"\") && path != Path.GetPathRoot(path))
            {
                return path.Substring(0, path.Length - 1);
            }

            return path;
        }

        /// <summary>
        /// Gets the protected path.
        /// </summary>
        /// <returns>A protected path.</returns>
        protected string GetProtectedPath()
        {
            // GetEnvironmentVariable returns null rather than throwing when a variable is not set,
            // so an unset variable moves on to the next fallback in the chain.
            try
            {
                return Environment.GetEnvironmentVariable("UserProfile")
                    ?? Environment.GetEnvironmentVariable("SystemDrive")
                    ?? Environment.GetEnvironmentVariable("SystemRoot")
                    ?? System.IO.Directory.GetCurrentDirectory();
            }
            catch (Exception)
            {
                try
                {
                    return Environment.GetEnvironmentVariable("SystemDrive");
                }
                catch (Exception)
                {
                    try
                    {
                        return Environment.GetEnvironmentVariable("SystemRoot");
                    }
                    catch (Exception)
                    {
                        return System.IO.Directory.GetCurrentDirectory();
                    }
                }
            }
        }

        /// <summary>
        /// Gets a safe directory.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A safe directory.</returns>
        protected virtual string GetSafeDirectory(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetSafeDirectory] called");
            }
            
            try
            {
                if (String.IsNullOrEmpty(path))
                {
                    return GetProtectedPath();
                }

                // An existing directory ends the walk; otherwise the parent is tried next.
                if(System.IO.Directory.Exists(path))
                {
                    return GetDirectoryWithoutTrailingSlash(path);
                }

                // This may cause an exception in a limited trust environment, and for this reason
                // has to be in this try/catch block.
                return GetSafeDirectory(System.IO.Path.GetDirectoryName(path));
            }
            catch (Exception)
            {
                return GetProtectedPath();
            }
        }
        
        /// <summary>
        /// Gets a safe file name.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A safe file name.</returns>
        protected virtual string GetSafeFileName(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetSafeFileName] called");
            }

            try
            {
                // Only an existing file keeps its name; any error while checking is treated the
                // same as a missing file.
                if(System.IO.File.Exists(path))
                {
                    string fileName = Path.GetFileName(path);

                    if (String.IsNullOrEmpty(fileName))
                    {
                        return String.Empty;
                    }

                    return fileName;
                }
           }
           catch (Exception)
           {
           }

           return String.Empty;
        }

        /// <summary>
        /// Safely gets the path of the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The fully qualified path.</returns>
        protected virtual string SafelyGetPath(string path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[SafelyGetPath] called");
            }

            // The directory and the file name are resolved independently from the same input, then
            // joined.
            string newPath = GetSafeDirectory(path);

            // Building the new path from valid directory

            newPath = Path.Combine(newPath,
                                         GetSafeFileName(path));
            
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[SafelyGetPath] returning value of: {0}", newPath);
            }
            
            return newPath;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Gets the directory.
        /// </summary>
        /// <value>The directory.</value>
        public virtual string Directory
        {
            get
            {
                return itsDirectory;
            }
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <value>The name of the file.</value>
        public virtual string FileName
        {
            get
            {
                return itsFileName;
            }
        }

        /// <summary>
        /// Gets the full path.
        /// </summary>
        /// <value>The full path.</value>
        public virtual string FullPath
        {
            get
            {
                // With an empty file name, Combine returns the directory alone, so FullPath names
                // a folder when the file did not exist.
                return Path.Combine(itsDirectory, itsFileName);
            }
        }

        #endregion Properties
    }
}
