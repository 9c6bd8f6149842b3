/*
 * Adapts EnumParser.Parse<T> to IConversionStrategy, turning a string into T by whatever rules
 * EnumParser applies.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
   
    public class EnumConversionStrategy<T> : IConversionStrategy<string, T>
    {
        public T Convert(string value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");
            return EnumParser.Parse<T>(value);
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(EnumConversionStrategy<T>));
    }
}
