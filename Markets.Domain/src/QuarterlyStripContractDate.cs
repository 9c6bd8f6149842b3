/*
 * Represents a contract date that names a calendar quarter rather than a month. Code turns the
 * wrapped date's month and year into a quarter label plus a two-digit year, and MMY joins the
 * four-digit year, the two-digit month and the quarter label. MatchesFrontMonth compares codes, so
 * a match depends on the quarter and year, not the exact month. Subclasses can override
 * CalculateCode and DetermineQuarterValue to change every derived value at once.
 */
using System;

using Common.Domain;
using Common.Logging;
using System.Runtime.Serialization;

namespace Markets.Domain
{
	[Serializable]
	public class QuarterlyStripContractDate : ContractDateBase
	{
		public QuarterlyStripContractDate( IDateTime date ) : base( date )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace( "[QuarterlyStripContractDate(IDateTime date)] called" );
			if ( Object.ReferenceEquals( date, null ) ) throw new ArgumentNullException( "date" );
		}

	    public QuarterlyStripContractDate(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace( "[QuarterlyStripContractDate(SerializationInfo info, StreamingContext context)] called" );
        }

		public override string Code
		{
			get { return CalculateCode( Date.Value.Month, Date.Value.Year ); }
		}

		public override bool IsQuarterlyStrip
		{
			get { return true; }
		}

		public override string MMY
		{
			get { return Date.Value.Year + Date.Value.Month.ToString( "00" ) + DetermineQuarterValue( Date.Value.Month ); }
		}

		public override bool MatchesFrontMonth( Month frontMonth, int fourDigitFrontYear )
		{
			// Equality is on the quarter code, so a front month of May 2024 against a June 2024
			// date gives "Q2.24" on both sides and matches.
			return Code.Equals( CalculateCode( frontMonth.MonthValue, fourDigitFrontYear ) );
		}

		protected virtual string CalculateCode( int month, int year )
		{
			// For month 8 and year 2024 this gives "Q3.24"; Substring(2) keeps the last two digits
			// only when the year has four digits.
			return DetermineQuarterValue( month ) + "." + year.ToString().Substring( 2 );
		}

		protected virtual string DetermineQuarterValue( int month )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace( "[DetermineQuarterValue] called" );
			// Months 1–3 map to Q1, 4–6 to Q2 and 7–9 to Q3; anything else, including values above
			// 12, falls through to Q4.
			if ( month < 4 ) return "Q1";
			if ( month < 7 ) return "Q2";
			if ( month < 10 ) return "Q3";
			return "Q4";
		}

		private static ILog theLog = new LoggerManager().GetLogger( typeof ( QuarterlyStripContractDate ) );
	}
}
