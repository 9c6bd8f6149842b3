/*
 * Gives a contract date a day-level code and a year-month-day key, and decides front-month matches
 * from the code's first three characters. Code joins the month description, the two-digit year, a
 * dot and a two-digit day, while MMY joins the four-digit year with the padded month and day.
 */
namespace Markets.Domain
{
	using System;
	using System.Runtime.Serialization;
	using Common.Domain;

	/// <summary>
	/// This class represents a "daily" Contract Date based on the provided date.
	/// </summary>
	[Serializable]
	public class DailyContractDate : ContractDateBase
	{
		/// <summary>
		/// Initializes an instance of the daily contract date based on the specified date.
		/// </summary>
		/// <param name="dateTime">The date of the daily contract</param>
		public DailyContractDate(IDateTime dateTime)
			: base(dateTime)
		{
		}

		/// <summary>
		/// Deserializes a DailyContractDate object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DailyContractDate(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Overrides the <see cref="ContractDateBase"/> implementation to provide a code that uses the day in addition to the month and year values.
		/// </summary>
		/// <returns><see cref="ContractDateBase"/></returns>
		public override string Code
		{
			get
			{
				// A one-digit day gets a leading zero, so day 7 ends in ".07" and day 15 in ".15";
				// Substring(2) on a four-digit year keeps its last two digits, so 2012 gives "12".
				if(Date.Value.Day.ToString().Length > 1)
				{
					return MonthDescription + Date.Value.Year.ToString().Substring(2) + "." + Date.Value.Day;
				}

				return MonthDescription + Date.Value.Year.ToString().Substring(2) + ".0" + Date.Value.Day;
			}
		}

		/// <summary>
		/// <see cref="ContractDateBase.IsDaily"/>
		/// </summary>
		public override bool IsDaily
		{
			get { return true; }
		}

		/// <summary>
		/// Overrides <see cref="ContractDateBase"/> implementation to provide the day in addition to the month and year values.
		/// </summary>
		/// <returns><see cref="ContractDateBase"/></returns>
		public override string MMY
		{
			// The int year is joined to the padded strings by string concatenation, so 7 March
			// 2012 gives "20120307".
			get { return Date.Value.Year + Date.Value.Month.ToString("00") + Date.Value.Day.ToString("00"); }
		}

		/// <summary>
		/// <see cref="ContractDateBase.MatchesFrontMonth"/>
		/// </summary>
		public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
		{
			// The front year is cut to two digits, so 2012 gives "12". A match needs MonthCode
			// plus that two-digit year to equal exactly the first three characters of Code.
			return Code.Substring(0, 3).Equals(frontMonth.MonthCode + fourDigitFrontYear.ToString().Substring(2));
		}
	}
}
