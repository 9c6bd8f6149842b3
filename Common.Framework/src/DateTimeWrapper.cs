/*
 * Wraps one instant, stored as raw UTC ticks, and adds a shared minute offset each time Utc is
 * read. Local, comparisons, equality, ToString and the Add methods all work from that
 * offset-adjusted Utc value. IsMinValue, Clone, GetHashCode and serialization use the raw stored
 * value instead. Custom serialization writes the ticks as an invariant-culture string and reads
 * them back as UTC. The offset is not serialized.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Common.Framework
{
	[Serializable]
	public class DateTimeWrapper: ISerializable, IComparable, ICustomCloneable<DateTimeWrapper>
	{
		[NonSerialized]
		private static long theOffset;

		[NonSerialized]
		private DateTime itsDateTime = DateTime.UtcNow;

		public DateTimeWrapper()
		{
		}

		public DateTimeWrapper(DateTime dateTime)
		{
			// A Local value is converted. An Unspecified value keeps its ticks and is treated as
			// already UTC; for example, 10:00 Unspecified stays 10:00 UTC.
			if(dateTime.Kind == DateTimeKind.Utc)
				itsDateTime = dateTime;
			else if(dateTime.Kind == DateTimeKind.Local)
				itsDateTime = dateTime.ToUniversalTime();
			else
				itsDateTime = new DateTime(dateTime.Ticks, DateTimeKind.Utc);
		}

		protected DateTimeWrapper(SerializationInfo info, StreamingContext context)
		{
			// Always builds the value as UTC from the tick string written by GetObjectData.
			itsDateTime = new DateTime(long.Parse(info.GetValue("itsDateTime", typeof(string)).ToString()), DateTimeKind.Utc);
		}

		public virtual DateTime Utc
		{
			get { return itsDateTime.AddMinutes(Offset); }
		}

		public virtual DateTime Local
		{
			get { return Utc.ToLocalTime(); }
		}

		public static long Offset
		{
			get { return theOffset; }
			set { theOffset = value; }
		}

		public virtual bool IsMinValue
		{
			// Tests the raw value without the offset, so a nonzero Offset does not affect the
			// result.
			get { return Equals(itsDateTime, MinimumDateTime.Value) || Equals(itsDateTime, DateTime.MinValue); }
		}

		int IComparable.CompareTo(object obj)
		{
			// An argument that is not a DateTimeWrapper becomes null and returns -1.
			return CompareTo(obj as DateTimeWrapper);
		}

		public virtual DateTimeWrapper Clone()
		{
			// Copies the raw ticks, so the copy stays equal to the original under any Offset.
			return new DateTimeWrapper {itsDateTime = itsDateTime};
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("itsDateTime", itsDateTime.Ticks.ToString(CultureInfo.InvariantCulture), typeof(string));
		}

		public static bool operator <(DateTimeWrapper left, DateTimeWrapper right)
		{
			// In these operators null ranks below every instance, and two nulls are equal. For
			// example, null < x is true and null >= x is false.
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null))
				return false;
			if(ReferenceEquals(left, null))
				return true;
			if(ReferenceEquals(right, null))
				return false;
			return left.Utc < right.Utc;
		}

		public static bool operator >(DateTimeWrapper left, DateTimeWrapper right)
		{
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null))
				return false;
			if(ReferenceEquals(left, null))
				return false;
			if(ReferenceEquals(right, null))
				return true;
			return left.Utc > right.Utc;
		}

		public static bool operator <=(DateTimeWrapper left, DateTimeWrapper right)
		{
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null))
				return true;
			if(ReferenceEquals(left, null))
				return true;
			if(ReferenceEquals(right, null))
				return false;
			return left.Utc <= right.Utc;
		}

		public static bool operator >=(DateTimeWrapper left, DateTimeWrapper right)
		{
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null))
				return true;
			if(ReferenceEquals(left, null))
				return false;
			if(ReferenceEquals(right, null))
				return true;
			return left.Utc >= right.Utc;
		}

		public static bool operator !=(DateTimeWrapper left, DateTimeWrapper right)
		{
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null))
				return false;
			if(ReferenceEquals(left, null))
				return true;
			return !left.Equals(right);
		}

		public static bool operator ==(DateTimeWrapper left, DateTimeWrapper right)
		{
			if(ReferenceEquals(left, null) && ReferenceEquals(right, null))
				return true;
			if(ReferenceEquals(left, null))
				return false;
			return left.Equals(right);
		}

		public virtual DateTimeWrapper AddSeconds(double seconds)
		{
			return new DateTimeWrapper(Utc.AddSeconds(seconds).AddMinutes(-Offset));
		}

		public virtual DateTimeWrapper AddMinutes(double minutes)
		{
			return new DateTimeWrapper(Utc.AddMinutes(minutes).AddMinutes(-Offset));
		}

		public virtual DateTimeWrapper AddHours(double hours)
		{
			return new DateTimeWrapper(Utc.AddHours(hours).AddMinutes(-Offset));
		}

		public virtual DateTimeWrapper AddDays(double days)
		{
			return new DateTimeWrapper(Utc.AddDays(days).AddMinutes(-Offset));
		}

		public virtual DateTimeWrapper AddMonths(int months)
		{
			return new DateTimeWrapper(Utc.AddMonths(months).AddMinutes(-Offset));
		}

		public virtual DateTimeWrapper AddYears(int years)
		{
			return new DateTimeWrapper(Utc.AddYears(years).AddMinutes(-Offset));
		}

		/// <summary>
		/// Compares offset-adjusted values. Because the offset is shared, this gives the same
		/// result as comparing raw ticks.
		/// </summary>
		public virtual bool Equals(DateTimeWrapper wrapper)
		{
			if(ReferenceEquals(wrapper, null))
				return false;
			return Equals(Utc, wrapper.Utc);
		}

		public virtual int CompareTo(DateTimeWrapper wrapper)
		{
			// A null argument returns -1 here, unlike the operators, which rank null lowest.
			if(ReferenceEquals(wrapper, null))
				return -1;
			if(this < wrapper)
				return -1;
			if(Equals(wrapper))
				return 0;
			return 1;
		}

		public override string ToString()
		{
			// Uses current-culture long date and time formats.
			return Utc.ToLongDateString() + "; " + Utc.ToLongTimeString();
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DateTimeWrapper);
		}

		public override int GetHashCode()
		{
			// Hashing raw ticks agrees with Equals because every instance applies the same offset.
			return itsDateTime.GetHashCode();
		}
	}
}
