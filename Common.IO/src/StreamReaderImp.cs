using System;
using System.Collections.Generic;
using System.IO;
using Common.Framework;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A stream reader.
    /// </summary>
    [Serializable]
    public class StreamReaderImp : DisposableBase, ITextReader
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(StreamReaderImp));

        /// <summary>
        /// The stream reader.
        /// </summary>
        private StreamReader itsReader;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamReaderImp"/> class. 
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public StreamReaderImp(string filePath)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[StreamReaderImp(string filePath] called");
            }

            // StreamReader detects the encoding from a byte order mark and otherwise reads UTF-8.
            itsReader = new StreamReader(filePath);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamReaderImp"/> class. 
        /// </summary>
        /// <param name="stream">The stream.</param>
        public StreamReaderImp(IStream stream)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[StreamReaderImp(Stream stream)] called");
            }

            itsReader = new StreamReader(stream.Source);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamReaderImp"/> class. 
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="position">The position.</param>
        public StreamReaderImp(IStream stream, long position)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[StreamReaderImp(IStream stream, int position)] called");
            }

            // The position is set before the reader is created, because StreamReader buffers from
            // wherever the stream is at that moment.
            stream.Position = position;
            itsReader = new StreamReader(stream.Source);
        }

        #endregion Constructors

        /// <summary>
        /// Reads all lines.
        /// </summary>
        /// <returns>A list of all the lines.</returns>
        public virtual IList<string> ReadAllLines()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ReadAllLines] called");
            }

            IList<string> lines = new List<string>(); 

            string line;

            // Reading stops at the first null, which ReadLine returns only at end of input; empty
            // lines are kept as empty strings.
            while (!ReferenceEquals(line = itsReader.ReadLine(), null))
            {
                lines.Add(line);
            }

            return lines;
        }
        
        /// <summary>
        /// Reads every remaining line, passing each through the given function before it is stored.
        /// </summary>
        public IList<String> ReadAllLines(Function<String, String> alterationFunction)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ReadAllLines(Function<string, string> alterationFunction)] called");
            }

            IList<string> lines = new List<string>(); 

            string line;

            while (!ReferenceEquals(line = itsReader.ReadLine(), null))
            {
                lines.Add(alterationFunction(line));
            }

            return lines;            
        }


        /// <summary>
        /// Reads one line.
        /// </summary>
        /// <returns>A line from the source.</returns>
        public virtual string ReadLine()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ReadLine] called");
            }

            return itsReader.ReadLine();
        }
        
        /// <summary>
        /// Reads one line, passing it through the given function; null at end of input is returned
        /// without calling the function.
        /// </summary>
        public String ReadLine(Function<String, String> alterationFunction)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ReadLine(Function<string, string> alterationFunction)] called");
            }

            string line = itsReader.ReadLine();

            return ReferenceEquals(line, null) ? null : alterationFunction(line);
        }


        /// <summary>
        /// Reads to the end.
        /// </summary>
        /// <returns>An array of lines.</returns>
        public virtual string ReadToEnd()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[ReadToEnd] called");
            }

            return itsReader.ReadToEnd();
        }

        /// <summary>
        /// Disposes the managed resources.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[DisposeManagedResources] called");
            }

            // Disposing the reader also closes the stream it wraps, including a stream passed in
            // by the caller.
            Disposer.Dispose(itsReader);
        }
    }
}
