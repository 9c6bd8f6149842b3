/*
 * Turns a configured path into an absolute one by anchoring relative paths at the application
 * domain's base directory and passing rooted paths through unchanged.
 */
namespace Common.Framework
{
    using System;
    using System.IO;

    public class BaseDirectoryPathStrategy : IPathStrategy
    {
        #region Constructors

        public BaseDirectoryPathStrategy(string path)
        {
            itsPath = path;
            theLog.Debug("Setting path of BaseDirectoryPathStrategy to " + path);
        }
        #endregion

        #region IPathObject Interface

        public virtual string GetAbsolutePath()
        {
            // Rooted paths such as "C:\data" or "\data" are returned untouched; "logs\app.txt"
            // with a base directory of "C:\app\" becomes "C:\app\logs\app.txt".
            if (Path.IsPathRooted(itsPath))
            {
                theLog.Debug("The path is rooted, meaning it is a relative path...so returning " + itsPath);
                return itsPath;
            }

            string returnPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, itsPath);
            theLog.Debug("returning the following from BaseDirectoryPathStrategy: " + returnPath);
            return returnPath;
        }
        #endregion

        #region Member Variables

        private readonly string itsPath;
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(BaseDirectoryPathStrategy));
        #endregion
    }
}
