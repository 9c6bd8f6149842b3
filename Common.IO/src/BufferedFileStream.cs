using System;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A buffered file stream. 
    /// </summary>
    [Serializable]
    public class BufferedFileStream : FileStreamImp
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(BufferedFileStream));

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferedFileStream"/> class. 
        /// </summary>
        /// <param name="stream">The stream.</param>
        public BufferedFileStream(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferedFileStream"/> class. 
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="access">The access.</param>
        /// <param name="share">The share.</param>
        public BufferedFileStream(String path, FileMode mode, FileAccess access, FileShare share) : base(path, mode,
                                                                                                         access, share)
        {
            // The base constructor has already opened the file before this throws, so that stream
            // is left for the finalizer to close.
            throw new NotImplementedException("Buffer the writing of channel data, perhaps simply flush on an interval.");
        }
        
        #endregion Constructors
    }
}
