using System;
using Common.Logging;

 namespace Markets.Domain 
 {
 	/// <summary>
 	/// Provides functions for converting month values & ranges. 
 	/// </summary>
    [Serializable]
 	public struct Month
 	{
 		/// <summary>
 		/// One logger is shared by all instances; a static field is not part of the serialized
 		/// state.
 		/// </summary>
 		private static ILog theLog = new LoggerManager().GetLogger( typeof(Month) );

		/// <summary>
		/// Initializes a new instance of the <see cref="Month">Month</see> class.
		/// </summary>
		/// <param name="monthCode">Value between 'F' and 'Z' representing the futures months January thru December.</param>
		public Month(char monthCode)
		{
			if ( theLog.IsDebugEnabled ) theLog.Debug("[Month] passed monthCode of " + monthCode);
            // The result is discarded; the call is made only so an invalid code can fail before it
            // is stored, which assumes GetMonth rejects unknown codes.
            MonthDateToMonthCode.GetMonth(monthCode.ToString());
			// Upper-casing after validation means 'f' and 'F' give the same month.
			this.itsMonthCode = monthCode.ToString().ToUpper()[0];
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Month">Month</see> class.
		/// </summary>
		/// <param name="monthCalendarValue">Calendar month number, 1 thru 12.</param>
		// throws ArgumentException
		public Month(int monthCalendarValue)
		{
			if ( theLog.IsDebugEnabled ) theLog.Debug("[Month] passed monthCalendarValue of " + monthCalendarValue);
			// The range is checked here so that 0 or 13 throw ArgumentException before any lookup,
			// as the comment above the constructor states.
			if (( monthCalendarValue < 1 ) || ( monthCalendarValue > 12))
				throw new ArgumentException("monthCalendarValue must be between 1 and 12, inclusive");
			// Only the first character of the returned code is kept; MonthCode, FullMonth,
			// MonthAbbreviation and MonthValue are all derived from that one char.
			this.itsMonthCode = MonthDateToMonthCode.GetMonthCode(monthCalendarValue)[0];
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Month">Month</see> class.
		/// </summary>
		/// <param name="fullOrAtLeastThreeLetterAbbreviatedMonthName">Full or at least first three characters of the full name of the month.
		/// <para>This class has been tested with the full names, and any number of characters between three and that number inclusive, of the months in English.</para></param>
		/// <throws> ArgumentException </throws>
		public Month(string fullOrAtLeastThreeLetterAbbreviatedMonthName)
		{
			if ( theLog.IsDebugEnabled ) theLog.Debug("[Month] passed fullOrAtLeastThreeLetterAbbreviatedMonthName of " + fullOrAtLeastThreeLetterAbbreviatedMonthName);
			this.itsMonthCode = MonthDateToMonthCode.GetMonthCodeFromFullOrAtLeastThreeLetterAbbreviatedMonth(fullOrAtLeastThreeLetterAbbreviatedMonthName)[0];
		}

		/// <summary>
		/// Single character code, F thru Z, for the month.
		/// </summary>
		public char MonthCode
		{
			get 
			{ 
				// A default Month has itsMonthCode '\0', so every property reads as January ('F');
				// the getter stores 'F' too, though on a struct copy that write does not reach the
				// caller's value.
				if (this.itsMonthCode.Equals('\0')) this.itsMonthCode = 'F';
				return this.itsMonthCode ;
			}
		}
		private char itsMonthCode;		

		/// <summary>
		/// Full name of the month, i.e., January, February, ...
		/// </summary>
		public string FullMonth
		{
			get { return MonthDateToMonthCode.GetFullMonthFromCode(this.MonthCode.ToString()); }
		}		

		/// <summary>
		/// Three letter abbreviation of the month, i.e., Jan, Feb, ...
		/// </summary>
		public string MonthAbbreviation
		{
			get { return MonthDateToMonthCode.GetMonthAbbreviationFromCode(this.MonthCode.ToString()); }
		}		

		/// <summary>
		/// Month value, 1 thru 12.
		/// </summary>
		public int MonthValue
		{
			get { return MonthDateToMonthCode.GetMonth(this.MonthCode.ToString()); }
		}

		/// <summary>
		/// String representation of month
		/// </summary>
		/// <returns>Month represented as string</returns>
		public override string ToString()
		{
			return string.Format("MonthCode: {0}",this.MonthCode);
		}
 	}
 }
