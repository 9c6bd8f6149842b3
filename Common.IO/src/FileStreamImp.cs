using System;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A file stream.
    /// </summary>
    public class FileStreamImp : StreamBase
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(FileStreamImp));

        /// <summary>
        /// The stream.
        /// </summary>
        private Stream itsStream;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FileStreamImp"/> class. 
        /// </summary>
        /// <param name="stream">The stream.</param>
        public FileStreamImp(Stream stream) : base(stream)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[FileStreamImp(Stream stream)] called");
            }

            // The passed stream is kept by reference, so disposing this wrapper's source affects
            // the caller's stream too.
            itsStream = stream;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileStreamImp"/> class. 
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        /// <param name="share">The share.</param>
        public FileStreamImp(string path, FileMode mode, FileAccess access, FileShare share)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[FileStreamImp(string path, FileMode mode, FileAccess access, FileShare share)] called");
            }
            
            // The empty check runs before FileStream so callers get a clear ArgumentException
            // instead of one from the file system.
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path cannot be null or empty");
            }

            // The stream is opened at construction, so the file handle is held from here until the
            // wrapper is disposed.
            itsStream = new FileStream(path, mode, access, share);
        }
        
        #endregion Constructors

        #region Properties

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
        
        #endregion Properties
    }
}
