/*
 * Converts text to an IInteger by parsing it as an int and wrapping the result in NormalInteger.
 */
using System;
using Common.Framework;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ToIIntegerFromStringConversionStrategy : IConversionStrategy<string, IInteger>
    {
        //--------------------------------------------------------------
        private static ILog theLog;
		//--------------------------------------------------------------

        public virtual IInteger Convert(string value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");
            // int.Parse uses the current culture: "42" gives 42, "4.2" throws FormatException,
            // "3000000000" throws OverflowException and null throws ArgumentNullException.
            return new NormalInteger(int.Parse(value));
        }

		//--------------------------------------------------------------
		static ToIIntegerFromStringConversionStrategy()
		{
			theLog = new LoggerManager().GetLogger( typeof( ToIIntegerFromStringConversionStrategy ) );
		}
	    //--------------------------------------------------------------
    }
}
