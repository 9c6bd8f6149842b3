using System;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A text reader factory.
    /// </summary>
    [Serializable]
    public class StreamReaderFactory : ITextReaderFactory
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(StreamReaderFactory));

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamReaderFactory"/> class.
        /// </summary>
        public StreamReaderFactory()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[StreamReaderFactory] called");
            }
        }
        
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Creates the text reader for the specified filePath.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>A text reader.</returns>
        public virtual ITextReader Create(string filePath)
        {
            if (theLog.IsDebugEnabled)
            {
                theLog.DebugFormat("[Create] passed filePath: {0}", filePath);                
            }
            
            // Opening happens immediately, so a missing file throws here instead of on first read.
            return new StreamReaderImp(filePath);
        }

        #endregion Methods

        #region ITextReaderFactory Members

        /// <summary>
        /// Creates the text reader for the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>A text reader.</returns>
        public ITextReader Create(IStream stream)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[Create] called");
            }
            
            // The reader takes over the caller's stream and closes it when disposed.
            return new StreamReaderImp(stream);
        }

        #endregion ITextReaderFactory Members
    }
}
