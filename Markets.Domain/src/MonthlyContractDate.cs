/*
 * A contract date that stands for a month. The DateTime and IDateTime constructors truncate the
 * value to the first day of its month, and the base class stores the result. Code joins
 * MonthDescription with the two-digit year. Front-month matching compares that Code with a string
 * built the same way from the given month code and four-digit year.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;
using Common.Domain;
using Common.Logging;

#endregion

namespace Markets.Domain
{
    [Serializable]
    public class MonthlyContractDate : ContractDateBase
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(MonthlyContractDate));

        #region Construction

        public MonthlyContractDate(IDateTime dateTime)
            : base(new SimpleDate(dateTime.Value.Year, dateTime.Value.Month, 1))
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[MonthlyContractDate(IDateTime dateTime)] called");
        }

        public MonthlyContractDate(DateTime dateTime)
            : base (new SimpleDate(dateTime.Year, dateTime.Month, 1))
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[MonthlyContractDate(DateTime dateTime)] called");
        }

        /// <summary>
        /// Unlike the other value constructors, this one keeps the given day instead of forcing the
        /// first of the month.
        /// </summary>
        public MonthlyContractDate(int year, int month, int day)
            : base(new SimpleDate(year, month, day))
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[MonthlyContractDate(int year, int month, int day)] called");
        }

        protected MonthlyContractDate(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if( theLog.IsTraceEnabled ) theLog.Trace("[MonthlyContractDate(SerializationInfo info, StreamingContext context)] called");
        }

        #endregion
 
        #region Public Members

        public override string Code
        {
            // Substring(2) keeps the last two digits of a four-digit year, so a date in 2024
            // appends "24" after MonthDescription.
            get { return MonthDescription + Date.Value.Year.ToString().Substring(2); }
        }

        public override bool IsMonthly
        {
            get { return true; }
        }

        public override string MMY
        {
            // Writes the year, then the month padded to two digits; March 2024 gives "202403".
            get { return Date.Value.Year.ToString() + Date.Value.Month.ToString("00"); }
        }

        public override bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
        {
            // A match needs MonthDescription and frontMonth.MonthCode to be the same text. For
            // example, month code X with year 2024 must equal this Code exactly as X24.
            return Code.Equals(frontMonth.MonthCode + fourDigitFrontYear.ToString().Substring(2));
        }

        #endregion
    }
}
