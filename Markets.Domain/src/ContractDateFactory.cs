/*
 * Turns a contract code string into an IContractDate by trimming and upper-casing it, then testing
 * its shape (exact text, prefix, length, position of '.', '/' or '-') in a fixed order and passing
 * the first match to a protected virtual builder. Create turns failures other than
 * ArgumentException into a logged warning and NullContractDate.Instance, while
 * CreateAndThrowIfInvalid lets every exception through and also throws when the result equals that
 * instance. Two-digit years are read as 20YY.
 */
using System;
using Common.Logging;
using Common.Domain;

namespace Markets.Domain
{
	public class ContractDateFactory
	{
		public ContractDateFactory()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[ContractDateFactory] called");
		}

		public virtual IContractDate Create(string contractCode)
		{
			try
			{
				return CreateContractDate(contractCode);
			}
			catch (ArgumentException)
			{
				// ArgumentOutOfRangeException derives from ArgumentException, so an impossible day
				// such as "F15.32" or a rejected fifth week is rethrown here too, not turned into
				// the null date.
				throw;
			}
			catch (Exception)
			{
				// Reached by other failures, for example a FormatException from int.Parse on
				// "FAB.01".
				theLog.WarnFormat(GetInvalidContractCodeString(contractCode));
				return NullContractDate.Instance;
			}
		}

		public virtual IContractDate CreateAndThrowIfInvalid(string contractCode)
		{
			IContractDate contractDate = CreateContractDate(contractCode);

			if (object.Equals(NullContractDate.Instance, contractDate))
				throw new ArgumentException(GetInvalidContractCodeString(contractCode));

			return contractDate;
		}

		protected virtual IContractDate CreateCalendarStripDate(string code)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[CreateCalendarStripDate] called");
			// For "CAL.15", Substring(4) is "15", giving 1 January 2015.
			return new CalendarStripContractDate(new SimpleDate(2000 + int.Parse(code.Substring(4)), 1, 1));
		}

		protected virtual IContractDate CreateContractDate(string contractCode)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[Create] called");

			if (string.IsNullOrEmpty(contractCode))
				throw new ArgumentException("contractCode cannot be null or empty");

			// Normalizing first lets " f15 " match the same shapes as "F15".
			contractCode = contractCode.Trim().ToUpperInvariant();

			if (contractCode.Equals("IX00"))
				return new IndexContractDate();

			// Must precede the length-6 daily test, which would otherwise take "CAL.15".
			if (contractCode.StartsWith("CAL") && contractCode.Length.Equals(6))
				return CreateCalendarStripDate(contractCode);

			// Matches "Q3.15": length 5 with the '.' at index 2.
			if (contractCode.StartsWith("Q") && contractCode.IndexOf(".").Equals(2) && contractCode.Length.Equals(5))
				return CreateQuarterlyStripDate(contractCode);

			// A length-6 code without ".W" is read as daily, for example "F15.01".
			if (contractCode.Length == 6 && !contractCode.Contains(".W"))
				return CreateDailyDate(contractCode);

			if (contractCode.Length == 6 && contractCode.Contains(".W"))
				return CreateWeeklyDate(contractCode);

			if (contractCode.Length == 3)
				return CreateMonthlyDate(contractCode);

			// Length 7 with '/' at index 3 pairs two monthly codes ("F15/H15"); length 13 with '/'
			// at index 6 pairs two daily codes.
			if ((contractCode.Length == 7 && contractCode[3] == '/') || (contractCode.Length == 13 && contractCode[6] == '/'))
				return new CalendarSpreadContractDate(contractCode);

			// Tested after the spread check, since both shapes are seven characters long.
			if (contractCode.Length.Equals(7) && contractCode[3].Equals('-'))
				return new GenericStripContractDate(contractCode);

			if (contractCode.Equals("AVGPD"))
				return CreateMonthlyAveragePeriodContractDate();

			// Unmatched shapes give a null date that keeps the code, not an exception.
			return new NullContractDate(contractCode);
		}

		protected virtual IContractDate CreateDailyDate(string date)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[CreateDailyDate] called");

			// For "F15.01": the month comes from the letter, the year is "20" + "15" = 2015 and
			// the day is "01".
			int month = MonthDateToMonthCode.GetMonth(date.Substring(0, 1));
			int year = int.Parse("20" + date.Substring(1, 2));
			int day = int.Parse(date.Substring(4, 2));				

			return new DailyContractDate(new SimpleDate(new DateTime(year, month, day)));
		}

		protected virtual IContractDate CreateMonthlyAveragePeriodContractDate()
		{
			// Reads the local clock, so the result moves at each month end; the day is the month's
			// last, e.g. 29 in February 2024.
			DateTime now = System.DateTime.Now;
			int month = now.Month;
			int year = now.Year;
			int day = System.DateTime.DaysInMonth(year, month);

			return new MonthlyAveragePeriodContractDate(new SimpleDate(year, month, day));
		}

		protected virtual IContractDate CreateMonthlyDate(string date)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[CreateMonthlyDate] called");

			int month = MonthDateToMonthCode.GetMonth(date.Substring(0, 1));
			int year = int.Parse("20" + date.Substring(1, 2));

			return new MonthlyContractDate(new SimpleDate(new DateTime(year, month, 1)));
		}

		protected virtual IContractDate CreateQuarterlyStripDate(string code)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[CreateQuarterlyStripDate] called");
			string quarter = code.Substring(1, 1);

			// Any quarter digit other than 2, 3 or 4 falls back to January; "Q3.15" gives 1 July
			// 2015.
			int month = 1;

			if (quarter.Equals("2"))
				month = 4;
			else if (quarter.Equals("3"))
				month = 7;
			else if (quarter.Equals("4"))
				month = 10;

			return new QuarterlyStripContractDate(new SimpleDate(2000 + int.Parse(code.Substring(3)), month, 1));
		}

		protected virtual IContractDate CreateWeeklyDate(string date)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[CreateWeeklyDate] called");

			int month = MonthDateToMonthCode.GetMonth(date.Substring(0, 1));
			int year = int.Parse("20" + date.Substring(1, 2));

			// The week number is the sixth character, e.g. '3' in "F15.W3".
			DateTime fridayInWeek = FindFriday(year, month, int.Parse(date[5].ToString()));
			// A fifth week whose Friday falls in the next month names no contract, just as day 29
			// does in a short February.
			if (fridayInWeek.Month != month)
				throw new ArgumentOutOfRangeException("date", date + " has no Friday in that week of the month");
			return new WeeklyContractDate(new SimpleDate(fridayInWeek));
		}

		protected virtual DateTime FindFriday(int year, int month, int week)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[FindFriday] called");

			// Week n starts on day 1 + 7(n - 1); any number outside 1 to 4 is treated as week 5,
			// starting on day 29.
			if (week.Equals(1))
				return FindFridayDateInWeek(year, month, 1);
			else if (week.Equals(2))
				return FindFridayDateInWeek(year, month, 8);
			else if (week.Equals(3))
				return FindFridayDateInWeek(year, month, 15);
			else if (week.Equals(4))
				return FindFridayDateInWeek(year, month, 22);
			else
				return FindFridayDateInWeek(year, month, 29);
		}

		/// <summary>
		/// Returns the first Friday on or after beginningDay, which can fall in the next month;
		/// CreateWeeklyDate rejects a Friday that falls outside the month.
		/// </summary>
		protected virtual DateTime FindFridayDateInWeek(int year, int month, int beginningDay)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[FindFridayDateInWeek] called");
			DateTime date = new DateTime(year, month, beginningDay);

			// Moves forward to the first Friday; 1 June 2024 is a Saturday, so 6 days are added,
			// giving Friday 7 June.
			if (date.DayOfWeek.Equals(DayOfWeek.Saturday))
				return date.AddDays(6);
			else if (date.DayOfWeek.Equals(DayOfWeek.Sunday))
				return date.AddDays(5);
			else if (date.DayOfWeek.Equals(DayOfWeek.Monday))
				return date.AddDays(4);
			else if (date.DayOfWeek.Equals(DayOfWeek.Tuesday))
				return date.AddDays(3);
			else if (date.DayOfWeek.Equals(DayOfWeek.Wednesday))
				return date.AddDays(2);
			else if (date.DayOfWeek.Equals(DayOfWeek.Thursday))
				return date.AddDays(1);
			else
				return date;
		}

		/// <summary>
		/// Shared by Create's warning and CreateAndThrowIfInvalid's exception.
		/// </summary>
		protected virtual string GetInvalidContractCodeString(string contractCode)
		{
			return
				
				"The contractCode argument of " +
				contractCode +
				" passed to the ContractDateFactory.Create method was not a valid input." +
				"  The argument must be any of the following: " +
				"1.) A Monthly contract, for example \"F15\"; " +
				"2.) A Daily contract, for example \"F15.01\"; " +
				"3.) A Weekly contract, for example \"F15.W1\"; " +
				"4.) A Calendar Spread contract, for example \"F15/H15\" " +
				"5.) A Calendar Strip contract, for example \"CAL.15\"; " +
				"6.) A Quarterly Strip contract, for example \"Q1.15; " +
				"7.) A Generic Strip contract, for example \"F15-V15\"; " +
				"7.) An Index contract, for example \"IX00\".; " +
				"8.) An Average Period contract: AVGPD";
		}
		
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ContractDateFactory));
	}
}
