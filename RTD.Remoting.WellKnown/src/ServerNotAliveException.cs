/*
 * Exception whose Message always returns the fixed text "Server is not connected!", replacing any
 * message the base exception would carry. It has only the default constructor.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    public class ServerNotAliveException : Exception
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(ServerNotAliveException));

        public override string Message
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[SimpleMessage] called");
                return "Server is not connected!";
            }
        }
    }
}
