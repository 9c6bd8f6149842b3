using System;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Provides the current directory
    /// </summary>
    [Serializable]
    public class CurrentDirectory
    {
        #region Methods
        /// <summary>
        /// Provides the current directory
        /// This method exists because the Environment.CurrentDirectory does not perform
        /// the same in testing as it does in production.
        /// </summary>
        /// <returns>Current directory</returns>
        public static string GetCurrentDirectory()
        {
            // Uses the application domain base directory, which does not move when the process
            // working directory changes.
            var value = AppDomain.CurrentDomain.BaseDirectory;

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[GetCurrentDirectory] returning {0}", value);

            return value;
        }
        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(CurrentDirectory));
        #endregion
    }
}
