using System;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// An environment variable path replacer that replaces environment variables within  a path.
    /// </summary>
    [Serializable]
    public class EnvironmentVariablesPathReplacer
    {
        private static ILog log = new LoggerManager().GetLogger(typeof(EnvironmentVariablesPathReplacer));
    
        /// <summary>
        /// Replaces the environment variables within the passed path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A path with the environment variables replaced.</returns>
        public virtual String ReplaceEnvironmentVariables(String path)
        {
            if (log.IsTraceEnabled)
            {
                log.Trace("[ReplaceEnvironmentVariables] called");
            }
            
            // Null and empty are rejected up front because the replacements below call methods on
            // the path.
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException("path cannot be null or empty");
            }
            
            // Order matters: each variable is replaced in turn, so a value inserted earlier that
            // itself holds a %NAME% token can be expanded by a later step.
            path = Replace(path, "APPDATA");
            path = Replace(path, "PROGRAMFILES");
            path = Replace(path, "COMMONPROGRAMFILES");
            path = Replace(path, "SYSTEMDRIVE");
            path = Replace(path, "SYSTEMROOT");
            path = Replace(path, "WINDIR");
            path = Replace(path, "ALLUSERSPROFILE");
            path = Replace(path, "USERPROFILE");
            path = Replace(path, "HOMEDRIVE");
            path = Replace(path, "HOMEPATH");
            path = Replace(path, "TEMP");
            path = Replace(path, "TMP");
            path = Replace(path, "PUBLIC");
            path = Replace(path, "CURRENTDIRECTORY");

            return path;
        }

        /// <summary>
        /// Replaces the specified environment variable within the passed path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="environmentVariable">The environment variable.</param>
        /// <returns>A string with the passed environemt variable replaced.</returns>
        protected virtual String Replace(String path, String environmentVariable)
        {
            if (log.IsTraceEnabled)
            {
                log.Trace("[Replace] called");
            }

            String value;
            
            // CURRENTDIRECTORY is not a real environment variable, so it is mapped to the
            // process's working directory.
            if (environmentVariable.Equals("CURRENTDIRECTORY"))
            {
                value = Directory.GetCurrentDirectory();
            }
            else
            {
                value = Environment.GetEnvironmentVariable(environmentVariable);
            }

            // An unset or empty variable leaves its token in the path untouched.
            if (String.IsNullOrEmpty(value))
            {
                return path;
            }
            
            // Matching is done on an upper-cased copy, so %appdata% and %AppData% both match; the
            // indices stay valid because the copy keeps the same length for these ASCII names.
            string upperPath = path.ToUpper();
            
            // first occurrence, which means don't need to use regex.

            int start = upperPath.IndexOf("%" + environmentVariable.ToUpper() + "%");

            if (start >= 0)
            {
                // Only the first occurrence is replaced; for "%TEMP%\a\%TEMP%", the second token
                // is left in place.
                path = path.Remove(start, environmentVariable.Length + 2);
                path = path.Insert(start, value);
            }        
            
            return path;
        }
    }
}
