using System;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A file concrete class.
    /// </summary>
    [Serializable]
    public class FileImp : IFile
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileImp"/> class.
        /// </summary>
        public FileImp()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[FileImp] called");
            }
        }

        #endregion Constructors

        #region IFile Members

        public virtual DateTime GetLastWriteTime(string filePath)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[GetLastWriteTime] passed filePath of {0}", filePath);                
            }
            
            // For a missing file, File.GetLastWriteTime returns a fixed default date instead of
            // throwing.
            return File.GetLastWriteTime(filePath);
        }

        /// <summary>
        /// Determines whether the file at the passed path exists.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns><c>true</c> if the file exists; otherwise, <c>false</c>.</returns>
        public virtual bool Exists(string filePath)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[Exists] passed filePath of {0}", filePath);                
            }
            
            // File.Exists returns false for a directory, a null path or a path it cannot access.
            return File.Exists(filePath);
        }
        #endregion IFile Members

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(FileImp));
    }
}
