using System;
using System.Collections.Generic;
using Common.Logging;
using Common.Serialization;
using Common.Framework;

namespace Common.IO
{
    /// <summary>
    /// A file storage class that whose list of files is sorted.
    /// </summary>
    public class SortedFileStorage : FileStorage
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(SortedFileStorage));

        /// <summary>
        /// Initializes a new instance of the <see cref="SortedFileStorage"/> class. 
        /// </summary>
        /// <param name="path">The path to the directory this handles files within.</param>
        public SortedFileStorage(string path) : base(path)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[SortedFileStorage] called");
            }
        }
        
        /// <summary>
        /// Retrieves the files in the base directory.
        /// </summary>
        /// <returns>A list of file names.</returns>
        public override List<String> RetrieveFiles()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[RetrieveFiles] called");
            }
            
            // The base list is a fresh copy, so sorting it in place does not affect any other
            // caller.
            List<string> files = base.RetrieveFiles();

            // Sorting uses the current culture's ordinal-agnostic string comparison, so "file10"
            // comes before "file2".
            files.Sort();

            return files;
        }
    }
}
