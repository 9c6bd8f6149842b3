using System;
using System.IO;
using Common.Logging;
using Common.Framework;

namespace Common.IO
{
    /// <summary>
    /// A temporary file storage class.
    /// </summary>
    [Serializable]
    public class TemporaryFileStorage : FileStorage
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(TemporaryFileStorage));

        /// <summary>
        /// Initializes a new instance of the <see cref="TemporaryFileStorage"/> class. 
        /// </summary>
        /// <param name="name">The name.</param>
        public TemporaryFileStorage(string name) : base(PathHelper.Combine(System.IO.Path.GetTempPath(), "ICE", name))
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[TemporaryFileStorage] called");
            }
        }
    }
}
