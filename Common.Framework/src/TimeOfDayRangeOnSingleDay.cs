using System;
using Common.Logging;

namespace Common.Framework
{
	/// <summary>
	/// A start and end on the same day, with the start no later than the end.
	/// </summary>
	[Serializable]
	public struct TimeOfDayRangeOnSingleDay: IComparable<TimeOfDayRangeOnSingleDay>, IComparable
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeOfDayRangeOnSingleDay));

		private TimeOfDay itsStartTime;
		private TimeOfDay itsEndTime;

		public TimeOfDayRangeOnSingleDay(TimeOfDay startTime, TimeOfDay endTime)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[TimeOfDayRangeOnSingleDay] called");

			// Equal start and end are allowed, giving an empty range.
			if (startTime > endTime)
				throw new ArgumentException("startTime must be no later than endTime");

			itsStartTime = startTime;
			itsEndTime   = endTime;
		}
		public TimeOfDay EndTime
		{
			get { return itsEndTime; }
		}
		public TimeOfDay StartTime
		{
			get { return itsStartTime; }
		}
		#region IComparable<TimeOfDayRangeOnSingleDay> Members
		public int CompareTo(object obj)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[CompareTo(object obj)] called");

			// Null and other types sort before this range.
			if (ReferenceEquals(obj, null))
				return -1;

			if (!(obj is TimeOfDayRangeOnSingleDay))
				return -1;

			return CompareTo((TimeOfDayRangeOnSingleDay) obj);
		}
		public int CompareTo(TimeOfDayRangeOnSingleDay other)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[CompareTo(TimeOfDayRangeOnSingleDay other)] called");

			// Ordering looks only at StartTime, so ranges with the same start compare as 0 even
			// when their ends differ, while Equals also checks EndTime.
			if (StartTime < other.StartTime)
				return -1;

			return StartTime.Equals(other.StartTime) ? 0 : 1;
		}
		#endregion
		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		public bool Equals(TimeOfDayRangeOnSingleDay other)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Equals] called");

			return other.StartTime.Equals(StartTime) && other.EndTime.Equals(EndTime);
		}
		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="obj">Another object to compare to.</param>
		/// <returns>
		/// true if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Equals] called");

			return !ReferenceEquals(obj, null) && obj is TimeOfDayRangeOnSingleDay && Equals((TimeOfDayRangeOnSingleDay) obj);
		}
		public override int GetHashCode()
		{
			// Both sides use the same multiplier, so swapping start and end gives the same hash;
			// equal values still hash alike.
			return itsStartTime.GetHashCode() * 397 ^ itsEndTime.GetHashCode() * 397;
		}
		public static bool operator ==(TimeOfDayRangeOnSingleDay left, TimeOfDayRangeOnSingleDay right)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[==] called");

			return left.Equals(right);
		}
		public static bool operator !=(TimeOfDayRangeOnSingleDay left, TimeOfDayRangeOnSingleDay right)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[!=] called");

			return !left.Equals(right);
		}
		public override string ToString()
		{
			return string.Format("StartTime={0}, EndTime={1}", StartTime, EndTime);
		}
		public bool WithinRange(TimeOfDay timeOfDay)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[WithinRange] called");

			// The start is included and the end excluded; for example, 09:00-17:00 contains 09:00
			// but not 17:00.
			return StartTime <= timeOfDay && timeOfDay < EndTime;
		}
	}
}
