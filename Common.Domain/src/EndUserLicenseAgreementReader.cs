#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using Common.Framework;
using Common.IO;
using Common.Logging;
#endregion

namespace Common.Domain
{
    /// <summary>
    /// A text reader for an End User License Agreement.
    /// Loads up the EULA from the installation directory
    /// </summary>
    [Serializable]
    public class EndUserLicenseAgreementReader : DisposableBase, ITextReader
    {
        #region Constructor and Destructor

        /// <summary>
        /// Constructor for an End User License Agreement Text Reader
        /// </summary>
        public EndUserLicenseAgreementReader()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[EndUserLicenseAgreementReader] called");
            // The file is opened during construction, so each instance holds a read handle until
            // it is disposed.
            Initialize();
        }

        #endregion

        /// <summary>
        /// Reads all the lines in the Stream
        /// </summary>
        /// <returns>A list of lines</returns>
        public virtual IList<String> ReadAllLines()
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[ReadAllLines] called");
            return itsReader.ReadAllLines();
        }

        /// <summary>
        /// Reads all the lines in the Stream and performs alteration function on each line.
        /// </summary>
        /// <returns>A list of lines</returns>
        public virtual IList<string> ReadAllLines(Function<string, String> alterationFunction)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ReadAllLines] called");
            return itsReader.ReadAllLines(alterationFunction);
        }

        /// <summary>
        /// Read a Line from the Stream.
        /// Lives up to the postcondition.
        /// </summary>
        /// <returns>
        /// A line of test in the stream.
        /// </returns>
        public virtual String ReadLine()
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[ReadLine] called");
            return itsReader.ReadLine();
        }

        /// <summary>
        /// Read a Line from the Stream.
        /// Lives up to the postcondition.
        /// </summary>
        /// <returns>
        /// A line of test in the stream.
        /// </returns>
        public virtual String ReadLine(Function<string, String> alterationFunction)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[ReadLine] called");
            return itsReader.ReadLine(alterationFunction);
        }

        /// <summary>
        /// Reads to the end of the stream.
        /// Lives up to the postcondition.
        /// </summary>
        /// <returns>
        /// The body of all the remaining text in a string format.
        /// </returns>
        public virtual String ReadToEnd()
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[ReadToEnd] called");
            return itsReader.ReadToEnd();
        }

        #region Template Methods

        /// <summary>
        /// Template method for disposing managed resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if(theLog.IsTraceEnabled)
                theLog.Trace("[DisposeManagedResources] called");
            // Releases the stream reader and the file handle under it; reads after disposal rely
            // on itsReader's own behaviour.
            Disposer.Dispose(new IDisposable[]{itsReader});
        }

        #endregion


        #region HelperMethods

        /// <summary>
        /// Gets the Eula reference Path.
        /// </summary>
        /// <returns>
        /// Returns the file path of the End User License Agreement
        /// </returns>
        protected virtual string GetEulaPath()
        {
            // The file is expected next to the application base directory, not the current working
            // directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eula.rtf");
        }

        /// <summary>
        /// Opens the <see cref="Stream">stream</see> for the EULA.
        /// </summary>
        protected virtual IStream GetEulaStream()
        {
            try
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[GetEulaStream] called");
                string path = GetEulaPath();
                return GetStreamOfPath(path);   
            }
            catch(System.Exception ex)
            {
                theLog.Error(ex, ex);
                return new StringStream(string.Format("End User License not found on " +
                                                      "system. Please contact support for help."));
            }
        }

        protected virtual IStream GetStreamOfPath(string path)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[GetStreamOfPath] called");
            // FileShare.Read lets other readers open the EULA at the same time, but blocks writers
            // while it is open.
            return new FileStreamImp(path, FileMode.Open,
                                     FileAccess.Read,
                                     FileShare.Read);
        }

        /// <summary>
        /// Initializes the text reader
        /// </summary>
        protected virtual void Initialize()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");
            IStream theStream = GetEulaStream();
            itsReader = new StreamReaderImp(theStream);
        }


        #endregion

        #region Instance Data

        private static ILog theLog = new LoggerManager().GetLogger(typeof(EndUserLicenseAgreementReader));

        private ITextReader itsReader;

        #endregion
    }
}
