/*
 * Parses text as a double with the current culture and hands it to DoubleFactory, which maps
 * double.NaN back to NotANumberDouble. Null or malformed text throws from double.Parse.
 */
using System;
using Common.Framework;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ToIDoubleFromStringConversionStrategy : IConversionStrategy<string, IDouble>
    {
        //--------------------------------------------------------------
        private static ILog log;
		//--------------------------------------------------------------

        public virtual IDouble Convert(string value)
        {
            if (log.IsTraceEnabled) log.Trace("[Convert] called");
            return new DoubleFactory().Create(double.Parse(value));
        }

		//--------------------------------------------------------------
		static ToIDoubleFromStringConversionStrategy()
		{
            // The static constructor creates the logger before Convert first reads it.
            log = new LoggerManager().GetLogger(typeof(ToIDoubleFromStringConversionStrategy));
		}
		//--------------------------------------------------------------
    }
}
