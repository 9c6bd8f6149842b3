using System;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A memory stream.
    /// </summary>
    [Serializable]
    public class MemoryStreamImp : StreamBase
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(MemoryStreamImp));

        /// <summary>
        /// The memory stream.
        /// </summary>
        [NonSerialized]
        private MemoryStream itsStream;

        /// <summary>
        /// The data.
        /// </summary>
        private byte[] itsData;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryStreamImp"/> class. 
        /// </summary>
        public MemoryStreamImp()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[MemoryStreamImp] called");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MemoryStreamImp"/> class. 
        /// </summary>
        /// <param name="data">The data.</param>
        public MemoryStreamImp(byte[] data)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[MemoryStreamImp] called");
            }

            // The array is kept by reference, so the memory stream created later reads and writes
            // the caller's array directly and cannot grow beyond it.
            itsData = data;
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
                if (theLog.IsTraceEnabled)
                {
                    theLog.Trace("[Source] called");
                }

                // The memory stream is built lazily because it is not serialized; after
                // deserialization it is rebuilt from the saved data on first access, and writes
                // made before serialization are not carried over.
                if (ReferenceEquals(itsStream, null))
                {
                    itsStream = ReferenceEquals(itsData, null) ? new MemoryStream() : new MemoryStream(itsData);
                }

                return itsStream;
            }
        }

        #endregion Properties
    }
}
