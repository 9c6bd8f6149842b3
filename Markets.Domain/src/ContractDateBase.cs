using System;
using System.Runtime.Serialization;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// Base of the contract dates that are built from one date. It holds the date and gives its
	/// one-letter month code; the kinds say by their Code, MMY and Is flags what they are.
	/// Equality, hashing and the string form go through Code, and ordering through the
	/// ContractDateComparer.
	/// </summary>
	[Serializable]
	public abstract class ContractDateBase : IContractDate, IComparable<IContractDate>, IEquatable<IContractDate>, ISerializable
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ContractDateBase));
		private static ContractDateComparer theComparer = new ContractDateComparer();
		private IDateTime itsDate;

		#region Construction

		protected ContractDateBase(IDateTime date)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContractDateBase(IDateTime date)] called");
			itsDate = date;
		}

		protected ContractDateBase(SerializationInfo info, StreamingContext context)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContractDateBase(SerializationInfo info, StreamingContext context)] called");
			itsDate = (IDateTime)info.GetValue("itsDate", typeof(IDateTime));
		}

		#endregion

		#region IContractDate Members

		public abstract string Code { get; }

		public virtual IDateTime Date
		{
			get { return itsDate; }
		}

		public virtual bool IsCalendarStrip { get { return false; } }

		public virtual bool IsDaily { get { return false; } }

		public virtual bool IsDailyCalendarSpread { get { return false; } }

		public virtual bool IsGenericStrip { get { return false; } }

		public virtual bool IsIndex { get { return false; } }

		public virtual bool IsMonthly { get { return false; } }

		public virtual bool IsMonthlyCalendarSpread { get { return false; } }

		public virtual bool IsQuarterlyStrip { get { return false; } }

		public virtual bool IsWeekly { get { return false; } }

		public abstract string MMY { get; }

		public abstract bool MatchesFrontMonth(Month frontMonth, int fourDigitFrontYear);

		public virtual bool IsContractDatePriorToCutoff()
		{
			return IsContractDatePriorToCutoff(this);
		}

		/// <summary>
		/// The cutoff is the date of NullContractDate.Instance, the last second of 2099: a real
		/// contract date lies before it, while the null date and the index date do not.
		/// </summary>
		public static bool IsContractDatePriorToCutoff(IContractDate contractDate)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[IsContractDatePriorToCutoff] called");
			return contractDate.Date.Value < NullContractDate.Instance.Date.Value;
		}

		public virtual int CompareTo(IContractDate other)
		{
			return theComparer.Compare(this, other);
		}

		public virtual bool Equals(IContractDate other)
		{
			if (ReferenceEquals(other, null)) return false;
			return Equals(Code, other.Code);
		}

		#endregion

		/// <summary>
		/// The one-letter month code of Date, for example "H" for March.
		/// </summary>
		protected virtual string MonthDescription
		{
			get { return MonthDateToMonthCode.GetMonthCode(Date); }
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("itsDate", itsDate, typeof(IDateTime));
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IContractDate);
		}

		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		public override string ToString()
		{
			return Code;
		}
	}
}
