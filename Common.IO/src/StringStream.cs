/*
 * Exposes a string as stream content: the constructor encodes the value into a MemoryStream
 * positioned at zero, which the Source override returns.
 */
using System;
using System.IO;
using System.Text;

using Common.Logging;
using Common.IO;

namespace Common.IO
{
   public class StringStream : StreamBase
   {
      private MemoryStream itsStream;

      private static ILog theLog = new LoggerManager().GetLogger(typeof(StringStream));

      /// <summary>
      /// A null value makes Encoding.GetBytes throw; the stream wraps a fixed array, so it cannot
      /// grow past the encoded length.
      /// </summary>
      public StringStream(String value)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[StringStream] called");
         if (theLog.IsDebugEnabled) theLog.DebugFormat("[StringStream] {0}", value);
         // The string is encoded as UTF-8, so readers must decode with the same encoding.
         this.itsStream = new MemoryStream(Encoding.UTF8.GetBytes(value));
      }

      override public Stream Source
      {
         get
         {
            return this.itsStream;
         }
      }
   }
}
