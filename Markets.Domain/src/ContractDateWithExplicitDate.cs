/*
 * Every member except Date reads through to the wrapped period, so comparison, equality, hashing
 * and ToString ignore the explicit date entirely. Two wrappers holding the same period with
 * different dates therefore compare and test equal. The constructor checks both arguments before
 * storing either one, and both fields are only set there.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	
	
	[Serializable()]
	public class ContractDateWithExplicitDate : IContractDate, IComparable<IContractDate>, IEquatable<IContractDate>
	{
		/// <summary>
		/// Static and shared by all instances, so it is not part of the serialized state.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ContractDateWithExplicitDate));
		
		IContractDate itsContractDate;
		
		/// <summary>
		/// Only the Date property reads this; no comparison or equality check uses it.
		/// </summary>
		IDateTime itsDate;
		
		public ContractDateWithExplicitDate(IContractDate contractDate, IDateTime date)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[ContractDateWithExplicitDate] called");
			
			// ReferenceEquals sidesteps any overloaded == on the interface's implementations.
			if (object.ReferenceEquals(contractDate, null)) {
				throw new ArgumentNullException("contractDate");
			}
			if (object.ReferenceEquals(date, null)) {
				throw new ArgumentNullException("date");
			}
			itsContractDate = contractDate;
			itsDate = date;
		}
		
		public virtual string Code {
			get { return itsContractDate.Code; }
		}
		
		public virtual IDateTime Date {
			get { return itsDate; }
		}
		
		public virtual bool IsCalendarStrip {
			get { return itsContractDate.IsCalendarStrip; }
		}
		
		public virtual bool IsDaily {
			get { return itsContractDate.IsDaily; }
		}
		
		public virtual bool IsDailyCalendarSpread {
			get { return itsContractDate.IsDailyCalendarSpread; }
		}
		
		public virtual bool IsGenericStrip {
			get { return itsContractDate.IsGenericStrip; }
		}
		
		public virtual bool IsIndex {
			get { return itsContractDate.IsIndex; }
		}
		
		public virtual bool IsMonthly {
			get { return itsContractDate.IsMonthly; }
		}
		
		public virtual bool IsMonthlyCalendarSpread {
			get { return itsContractDate.IsMonthlyCalendarSpread; }
		}
		
		public virtual bool IsQuarterlyStrip {
			get { return itsContractDate.IsQuarterlyStrip; }
		}
		
		public virtual bool IsWeekly {
			get { return itsContractDate.IsWeekly; }
		}
		
		public virtual string MMY {
			get { return itsContractDate.MMY; }
		}
		
		public virtual int CompareTo(IContractDate other)
		{
			return itsContractDate.CompareTo(other);
		}
		
		public virtual bool Equals(IContractDate other)
		{
			// Checked here so the wrapped period's Equals is never handed null.
			if (object.ReferenceEquals(other, null))
				return false;
			return itsContractDate.Equals(other);
		}
		
		public override bool Equals(object other)
		{
			// A non-IContractDate argument becomes null through "as", which the overload above
			// turns into false.
			return this.Equals(other as IContractDate);
		}
		
		public override int GetHashCode()
		{
			// Code comes from the wrapped period, so the hash ignores the explicit date; a null
			// code hashes to 0.
			if (this.Code != null) {
				return Code.GetHashCode();
			} else {
				return 0;
			}
		}
		
		public virtual bool IsContractDatePriorToCutoff()
		{
			return itsContractDate.IsContractDatePriorToCutoff();
		}
		
		public virtual bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear)
		{
			return itsContractDate.MatchesFrontMonth(frontMonth, fourDigitFrontYear);
		}
		
		public override string ToString()
		{
			// Returns null when the wrapped period's Code is null.
			return this.Code;
		}
	}
}
