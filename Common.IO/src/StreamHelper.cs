using System;
using System.Collections.Generic;
using System.IO;
using Common.Logging;

namespace Common.IO
{
    /// <summary>
    /// A stream helper.
    /// </summary>
    [Serializable]
    public class StreamHelper
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(StreamHelper));
        
        /// <summary>
        /// Reads the specified source stream.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>All the bytes in the source stream.</returns>
        public static List<byte> Read(Stream source)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[Read] called");
            }

            var list = new List<byte>();
            // Reading in 1024-byte blocks; a 2500-byte stream takes three reads of 1024, 1024 and
            // 452 bytes.
            var buffer = new Byte[1024];
            int count;

            while (!Equals(0, (count = source.Read(buffer, 0, buffer.Length))))
            {
                AddBuffer(list, buffer, count);

                // From MSDN: The Stream.Read returns 0 if no bytes  were read, which can occur if the current Position is at the end of  the stream.
            }

            return list;
        }

        /// <summary>
        /// Adds the buffer elements to the passed list.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="count">The count.</param>
        /// <remarks>
        /// <para>
        /// Adds buffer[0] to buffer[count -1].
        /// </para>
        /// </remarks>
        protected static void AddBuffer(IList<byte> list, byte[] buffer, int count)
        {
            if (theLog.IsTraceEnabled)
            {
                theLog.Trace("[AddBuffer] called");
            }

            // Only the first count bytes are copied, because the rest of the buffer still holds
            // data from the previous read.
            for(int index = 0;index < count;index++)
            {
                list.Add(buffer[index]);
            }
        }
    }
}
