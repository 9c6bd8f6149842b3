using System;
using Common.Domain;
using System.Runtime.Serialization;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// Class MonthlyAveragePeriodContractDate implements IContractDate to represent
	/// a contract month which is part of the front month average for a group 
	/// of contract months. 
	/// </summary>
	[Serializable]
	public class MonthlyAveragePeriodContractDate: ContractDateBase
	{
		/// <summary>
		/// Only year, month and day are copied from the passed value, so any time of day is
		/// dropped.
		/// </summary>
		public MonthlyAveragePeriodContractDate(IDateTime dateTime) :
			base(new SimpleDate(dateTime.Value.Year, dateTime.Value.Month, dateTime.Value.Day))
				
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[MonthlyAveragePeriodContractDate(IDateTime dateTime)] called");
		}

		protected MonthlyAveragePeriodContractDate(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[MonthlyAveragePeriodContractDate(SerializationInfo info, StreamingContext context)] called");
		}

		/// <summary>
		/// Property Code gets the month description followed by the two digit year.
		/// </summary>
		public override string Code
		{
			// Month description followed by the last two digits of the year, such as a year of
			// 2015 giving "15".
			get { return MonthDescription + (Date.Value.Year.ToString().Substring(2)); }
		}

		/// <summary>
		/// Property IsMonthly always returns true.
		/// </summary>
		public override bool IsMonthly
		{
			get { return true; }
		}

		/// <summary>
		/// Prop MMY gets a six digit expiry month combination: YYYYMM.
		/// </summary>
		public override string MMY
		{
			get {
					// The month is zero-padded so that 2015 and March give "201503".
					return Date.Value.Year + Date.Value.Month.ToString("00");
			}
		}
		/// <summary>
		/// Method MatchesFrontMonth returns true if the month and year passed match 
		/// the month and year of this <code>IContractDate</code> instance.
		/// </summary>
		/// <param name="frontMonth"></param>
		/// <param name="fourDigitFrontYear"></param>
		/// <returns></returns>
		public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
		{
			// Compares against the month code rather than the description used by Code, so it
			// returns true only when the two strings are equal.
			return Code.Equals(frontMonth.MonthCode + fourDigitFrontYear.ToString().Substring(2));
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(MonthlyAveragePeriodContractDate));
	}
}
