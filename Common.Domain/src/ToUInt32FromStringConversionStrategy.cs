/*
 * Converts text to an unsigned 32-bit integer with uint.Parse.
 */
using System;
using Common.Framework;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ToUInt32FromStringConversionStrategy : IConversionStrategy<string, uint>
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        public virtual uint Convert(string value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");
            // "7" gives 7. "-1" and "4294967296" fall outside 0 through 4294967295 and throw
            // OverflowException, non-numeric text throws FormatException, and null throws
            // ArgumentNullException.
            return uint.Parse(value);
        }

		//--------------------------------------------------------------
		static ToUInt32FromStringConversionStrategy()
		{
			theLog = new LoggerManager().GetLogger( typeof( ToUInt32FromStringConversionStrategy ) );
		}
		//--------------------------------------------------------------
    }
}
