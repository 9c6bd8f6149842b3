/*
 * Conversion strategy that turns a string into a DateTime with DateTime.Parse, which uses the
 * current culture's formats.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class ToDateTimeConversionStrategy : IConversionStrategy<string, System.DateTime>
	{
		public ToDateTimeConversionStrategy()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ToDateTimeConversionStrategy] called");
		}

		#region IConversionStrategy<string,DateTime> Members

		public virtual System.DateTime Convert(string value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");
			// Throws FormatException for text that cannot be parsed and ArgumentNullException for
			// null.
			return System.DateTime.Parse(value);
		}

		#endregion

		private static ILog theLog = new LoggerManager().GetLogger(typeof(ToDateTimeConversionStrategy));
	}
}
