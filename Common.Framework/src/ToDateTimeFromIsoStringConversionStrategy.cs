/*
 * Parses a date written as yyyyMMdd digits into a DateTime with the invariant culture, and accepts
 * a trailing day of 00 as a month-only date. Instance hands out a shared converter through
 * LazyFactory. Convert keeps no state between calls.
 */
using System;
using System.Globalization;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// <see cref="IConversionStrategy&lt;TInput, TOutput&gt;"/> implementation that converts an ISO8601 String to a <see cref="DateTime"/>.
	/// </summary>
	[Serializable]
	public class ToDateTimeFromIsoStringConversionStrategy : IConversionStrategy<String, DateTime>
	{
		private static ToDateTimeFromIsoStringConversionStrategy theInstance;

		public ToDateTimeFromIsoStringConversionStrategy()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ToDateTimeFromIsoStringConversionStrategy] called");
		}

		public static ToDateTimeFromIsoStringConversionStrategy Instance
		{
			get { return LazyFactory.Get(ref theInstance); }
		}

		/// <summary>
		/// Converts an ISO8601 String to a <see cref="DateTime"/>
		/// </summary>
		/// <param name="value">the string value to convert, in format of yyyyMMdd</param>
		public virtual DateTime Convert(String value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Convert] called");
			// A value ending in 00 gets the format yyyyMM00, where the zeros are matched as
			// literal text and the day falls back to the first of the month: 20080100 gives 1
			// January 2008, while 20080115 gives 15 January 2008.
			String format = "yyyyMM" +
			                (Object.Equals(StringHelper.Instance.Right(value, 2), "00")
			                 	? "00"
			                 	: "dd");
			return DateTime.ParseExact(value, format, CultureInfo.InvariantCulture);
		}


		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (ToDateTimeFromIsoStringConversionStrategy));
	} //end class ToDateTimeFromIsoStringConversionStrategy
} //end namespace Common.Framework
