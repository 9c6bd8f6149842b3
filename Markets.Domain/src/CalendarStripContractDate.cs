/*
 * Represents a contract date covering a whole calendar year. The constructor keeps only the year
 * of the given date, as January 1 of that year. The code, the year-month string and front-month
 * matching are all derived from that year alone.
 */
using System;
using System.Runtime.Serialization;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class CalendarStripContractDate : ContractDateBase
	{
		#region Constructors
		/// <summary>
		/// Month and day are dropped, so 2024-07-15 and 2024-01-01 produce equal base dates.
		/// </summary>
		public CalendarStripContractDate(IDateTime date) : base(new SimpleDate(date.Value.Year, 1, 1)) {
			if (theLog.IsTraceEnabled) theLog.Trace("[CalendarStripContractDate] called");
		}

		public CalendarStripContractDate(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CalendarStripContractDate(SerializationInfo info, StreamingContext context)] called");
		}

		#endregion

		public override string Code
		{
			// Takes the year string from its third character on, so for a four-digit year like
			// 2024 the code is "CAL.24".
			get { return "CAL." + Date.Value.Year.ToString().Substring(2); }
		}

		public override bool IsCalendarStrip
		{
			get { return true; }
		}

		public override string MMY
		{
			// The month is always "01" after the four-digit year; for example, 2024 gives
			// "202401".
			get { return Date.Value.Year + "01"; }
		}

		public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
		{
			// The front month argument is ignored; a match needs only the same year.
			return Date.Value.Year.Equals(fourDigitFrontYear);
		}

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof (CalendarStripContractDate));

		#endregion
	}
}
