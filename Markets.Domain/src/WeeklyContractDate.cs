/*
 * Represents the contract date of a weekly contract. It builds its codes from the month, the year
 * and the week of the month the date falls in, numbered W1 to W5.
 */
using System;
using Common.Domain;
using Common.Logging;
using System.Runtime.Serialization;

namespace Markets.Domain {
	[Serializable]
	public class WeeklyContractDate : ContractDateBase {
		public WeeklyContractDate(IDateTime date) : base(date) {
			if(theLog.IsTraceEnabled)
				theLog.Trace("[WeeklyContractDate(IDateTime date)] called");
		}

		public WeeklyContractDate(SerializationInfo info, StreamingContext context) : base(info, context) {
			if(theLog.IsTraceEnabled)
				theLog.Trace("[WeeklyContractDate(SerializationInfo info, StreamingContext context)] called");
		}

		public override string Code {
			// Month description, the last two year digits, a dot and the week tag; a date on the
			// 15th ends in ".W3".
			get { return this.MonthDescription + Date.Value.Year.ToString().Substring(2) + "." + this.DetermineWeekValue(); }
		}

		public override bool IsWeekly {
			get { return true; }
		}

		public override string MMY {
			// Four-digit year, zero-padded month and week tag, so day 9 of month 3 gives the year
			// followed by "03W2".
			get { return Date.Value.Year + Date.Value.Month.ToString("00") + this.DetermineWeekValue(); }
		}

		public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear) {
			// Compares the first three characters of Code with the month code plus the two-digit
			// front year, so a match relies on MonthDescription being one character.
			return Code.Substring(0, 3).Equals(frontMonth.MonthCode + fourDigitFrontYear.ToString().Substring(2));
		}

		protected virtual string DetermineWeekValue() {
			// Days 1–7 give W1, 8–14 W2, 15–21 W3, 22–28 W4 and 29–31 W5; for example, day 22
			// gives W4.
			if(Date.Value.Day <= 7)
				return "W1";
			else if(Date.Value.Day <= 14)
				return "W2";
			else if(Date.Value.Day <= 21)
				return "W3";
			else if(Date.Value.Day <= 28)
				return "W4";
			else
				return "W5";
		}

		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(WeeklyContractDate));
	}
}
