using System;
using System.Runtime.Serialization;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// A calendar spread between two contracts, coded "F15/H15" (monthly) or "F15.01/H15.01"
	/// (daily). Its date and MMY are those of the first contract, which the shared factory builds
	/// from the code before the '/'.
	/// </summary>
	[Serializable]
	public class CalendarSpreadContractDate : ContractDateBase
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(CalendarSpreadContractDate));
		private static ContractDateFactory theContractDateFactory = new ContractDateFactory();
		private string itsContractDateCode;

		#region Construction

		public CalendarSpreadContractDate(string contractDateCode)
			: base(CreateFirstContractDate(contractDateCode).Date)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CalendarSpreadContractDate] called");
			itsContractDateCode = contractDateCode.Trim().ToUpper();
		}

		protected CalendarSpreadContractDate(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CalendarSpreadContractDate(SerializationInfo info, StreamingContext context)] called");
			itsContractDateCode = info.GetString("itsContractDateCode");
		}

		#endregion

		public override string Code
		{
			get { return itsContractDateCode; }
		}

		public override bool IsDailyCalendarSpread
		{
			get { return itsContractDateCode.Length == 13; }
		}

		public override bool IsMonthlyCalendarSpread
		{
			get { return itsContractDateCode.Length == 7; }
		}

		public override string MMY
		{
			get { return CreateFirstContractDate(itsContractDateCode).MMY; }
		}

		public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
		{
			// The first contract decides, as for the other day and strip codes.
			return Code.Substring(0, 3).Equals(frontMonth.MonthCode + fourDigitFrontYear.ToString().Substring(2));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("itsContractDateCode", itsContractDateCode);
		}

		/// <summary>
		/// Checks the shape of the code and builds its first contract date.
		/// </summary>
		private static IContractDate CreateFirstContractDate(string contractDateCode)
		{
			if (string.IsNullOrEmpty(contractDateCode)) throw new ArgumentException("contractDateCode cannot be null or empty");
			string code = contractDateCode.Trim().ToUpper();
			if (!(code.Length == 7 && code[3] == '/') && !(code.Length == 13 && code[6] == '/'))
				throw new ArgumentException("Cannot create a CalendarSpreadContractDate from the code of " + code);
			return theContractDateFactory.Create(code.Substring(0, code.IndexOf('/')));
		}
	}
}
