using System;
using System.IO;
using System.IO.IsolatedStorage;
using Common.Framework;
using Common.Logging;
using String = System.String;

namespace Common.IO
{
    /// <summary>
    /// An unconstrained isolated storage file stream.
    /// </summary>
    public class UnconstrainedIsolatedStorageFileStream : StreamBase
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(UnconstrainedIsolatedStorageFileStream));

        /// <summary>
        /// Initializes a new instance of the <see cref="UnconstrainedIsolatedStorageFileStream"/> class.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="filePath">Path of the relative file.</param>
        /// <param name="fileMode">The file mode.</param>
        /// <param name="fileAccess">The file access.</param>
        public UnconstrainedIsolatedStorageFileStream(String scope, String filePath, FileMode fileMode,
                                                      FileAccess fileAccess)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[UnconstrainedIsolatedStorageFileStream] called");
            }

            // Resolving the path throws FileNotFoundException when no matching store exists,
            // before any file is opened.
            string path = GetIsolatedStorageFilePath(scope, filePath);

            // FileShare.None locks the file against every other open until this stream is
            // disposed.
            itsStream = new FileStream(path, fileMode, fileAccess, FileShare.None);
        }

        /// <summary>
        /// Gets the isolated storage file path.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <param name="filePath">Path of the relative file.</param>
        /// <returns>The full isolated storage file path.</returns>
        protected string GetIsolatedStorageFilePath(string scope, string filePath)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetIsolatedStorageFilePath] called");
            }

            string storagePath = GetIsolatedStoragePath(scope);

            // A rooted filePath replaces the store root in Combine, so the result can point
            // outside the store.
            return System.IO.Path.Combine(storagePath, filePath);
        }

        /// <summary>
        /// Gets the isolated storage path.
        /// </summary>
        /// <param name="scope">The scope.</param>
        /// <returns>The isolated storage path.</returns>
        protected virtual string GetIsolatedStoragePath(string scope)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[GetIsolatedStoragePath] called");
            }
            
            IsolatedStorageFile isolatedStorageFile = UnconstrainedIsolatedStorageFileHelper.GetIsolatedStorageFile(scope); // This is FULLTRUST only.

            // The store's root directory is read by reflection because it is not exposed publicly;
            // a change to that member name breaks this lookup.
            return ReflectionHelper.GetProperty<String>(isolatedStorageFile, "RootDirectory");
        }
        
        /// <summary>
        /// Gets the source.
        /// </summary>
        /// <value>The source.</value>
        public override Stream Source
        {
            get
            {
                return itsStream;
            }
        }

        /// <summary>
        /// The stream.
        /// </summary>
        private FileStream itsStream;
    }
}
