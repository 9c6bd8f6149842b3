/*
 * Exception that stores a direction string and builds its Message by appending that string to a
 * fixed prefix. A null direction leaves only the prefix, because string concatenation treats null
 * as empty.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    public class UnrecognizedDirectionException : Exception
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (UnrecognizedDirectionException));

        private readonly string itsDirection;

        public UnrecognizedDirectionException(string direction)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[UnrecognizedDirectionException] called");
            itsDirection = direction;
        }

        public override string Message
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[SimpleMessage] called");
                return "Unknown direction specified in topic: " + itsDirection;
            }
        }
    }
}
