/*
 * Converts between month numbers, month names and the one-letter month codes F, G, H, J, K, M, N,
 * Q, U, V, X and Z for January to December. The name methods parse codes through GetMonth, while
 * every number-to-code overload routes through GetMonthCode(int).
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public class MonthDateToMonthCode
	{
		/// <summary>
		/// The code goes through GetMonth, so an unknown code throws there; because GetMonth yields
		/// only 1 to 12, the final else covers 12 only. For example, "k" gives 5 and so May.
		/// </summary>
		public static string GetFullMonthFromCode(string monthCode)
		{
			int iActualMonth = GetMonth(monthCode);
			if (iActualMonth.Equals(1)) return "January";
			else if (iActualMonth.Equals(2)) return "February";
			else if (iActualMonth.Equals(3)) return "March";
			else if (iActualMonth.Equals(4)) return "April";
			else if (iActualMonth.Equals(5)) return "May";
			else if (iActualMonth.Equals(6)) return "June";
			else if (iActualMonth.Equals(7)) return "July";
			else if (iActualMonth.Equals(8)) return "August";
			else if (iActualMonth.Equals(9)) return "September";
			else if (iActualMonth.Equals(10)) return "October";
			else if (iActualMonth.Equals(11)) return "November";
			else return "December";
		}

		/// <summary>
		/// Input is trimmed and uppercased before matching, so " h " gives 3. Any other letter
		/// throws ArgumentException, and a null code fails on Trim.
		/// </summary>
		public static int GetMonth(string monthCode)
		{
			string input = monthCode.Trim().ToUpper();
			if ("F".Equals(input)) return 1;
			else if ("G".Equals(input)) return 2;
			else if ("H".Equals(input)) return 3;
			else if ("J".Equals(input)) return 4;
			else if ("K".Equals(input)) return 5;
			else if ("M".Equals(input)) return 6;
			else if ("N".Equals(input)) return 7;
			else if ("Q".Equals(input)) return 8;
			else if ("U".Equals(input)) return 9;
			else if ("V".Equals(input)) return 10;
			else if ("X".Equals(input)) return 11;
			else if ("Z".Equals(input)) return 12;
			else throw new ArgumentException(string.Format("The monthCode argument of {0} is not a valid month, so it could not be converted to an integer representing the month.", monthCode));
		}

		/// <summary>
		/// Takes the first three letters of the full name, so "Q" gives August and then "Aug".
		/// </summary>
		public static string GetMonthAbbreviationFromCode(string monthCode)
		{
			return GetFullMonthFromCode(monthCode).Substring(0, 3);
		}

		/// <summary>
		/// Uses only the month part of the wrapped value, so the day and the year are ignored.
		/// </summary>
		public static string GetMonthCode(IDateTime month)
		{
			return GetMonthCode(month.Value.Month);
		}

		public static string GetMonthCode(DateTime month)
		{
			return GetMonthCode(month.Month);
		}

		/// <summary>
		/// Months 1 to 11 map to their own letters. Every other value, including 12 but also 0, 13
		/// or a negative number, reaches the default and yields Z.
		/// </summary>
		public static string GetMonthCode(int month)
		{
			switch (month)
			{
				case 1:
					return "F";
				case 2:
					return "G";
				case 3:
					return "H";
				case 4:
					return "J";
				case 5:
					return "K";
				case 6:
					return "M";
				case 7:
					return "N";
				case 8:
					return "Q";
				case 9:
					return "U";
				case 10:
					return "V";
				case 11:
					return "X";
				default:
					return "Z";
			}
		}

		/// <summary>
		/// Matches on the first three letters after trimming and uppercasing, so "Sept" gives U.
		/// Input such as "Ju" that lacks a known three-letter prefix throws ArgumentException.
		/// </summary>
		public static string GetMonthCodeFromFullOrAtLeastThreeLetterAbbreviatedMonth(string month)
		{
			string input = month.Trim().ToUpper();
			if (input.StartsWith("JAN")) return GetMonthCode(1);
			else if (input.StartsWith("FEB")) return GetMonthCode(2);
			else if (input.StartsWith("MAR")) return GetMonthCode(3);
			else if (input.StartsWith("APR")) return GetMonthCode(4);
			else if (input.StartsWith("MAY")) return GetMonthCode(5);
			else if (input.StartsWith("JUN")) return GetMonthCode(6);
			else if (input.StartsWith("JUL")) return GetMonthCode(7);
			else if (input.StartsWith("AUG")) return GetMonthCode(8);
			else if (input.StartsWith("SEP")) return GetMonthCode(9);
			else if (input.StartsWith("OCT")) return GetMonthCode(10);
			else if (input.StartsWith("NOV")) return GetMonthCode(11);
			else if (input.StartsWith("DEC")) return GetMonthCode(12);
			else throw new ArgumentException(string.Format("The month argument of {0} could not be converted to a code", month));
		}
	}
}
