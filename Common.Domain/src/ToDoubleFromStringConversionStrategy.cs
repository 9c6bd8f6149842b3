/*
 * Converts a string to a double by parsing it, tracing each call through one logger shared by all
 * instances.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ToDoubleFromStringConversionStrategy : Common.Framework.IConversionStrategy<string, Double>
    {
        public virtual double Convert(string value)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Convert] called");
            // Uses the current culture, and throws on null or unparseable text rather than
            // returning a default.
            return Double.Parse(value);
        }


        private static ILog theLog = new LoggerManager().GetLogger(typeof(ToDoubleFromStringConversionStrategy));
    }
}
