/*
 * A start and end time of day that may wrap past midnight: when the start is later than the end,
 * WithinRange treats the range as running through midnight. Ordering compares start times only,
 * while equality compares both ends.
 */
using System;
using Common.Logging;



namespace Common.Framework
{
	[Serializable]
	public struct TimeOfDayRange:
		IComparable<TimeOfDayRange>, IComparable
	{
		private TimeOfDay itsStartTime;
		private TimeOfDay itsEndTime;

		public TimeOfDayRange(TimeOfDay startTime, TimeOfDay endTime)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TimeOfDayRange] called");
			itsStartTime = startTime;
			itsEndTime = endTime;
		}

		public TimeOfDay EndTime
		{
			get 
			{ 
				return itsEndTime; 
			}
		}

		public TimeOfDay StartTime
		{
			get 
			{
				return itsStartTime; 
			}
		}

		#region IComparable Members

		public int CompareTo(object obj)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CompareTo(object obj)] called");
			// A null or a value of another type gets -1, so this range sorts before it.
			if (ReferenceEquals(obj, null)) return -1;
			if (!(obj is TimeOfDayRange)) return -1;
			return CompareTo((TimeOfDayRange) obj);
		}

		#endregion

		#region IComparable<TimeOfDayRange> Members

		public int CompareTo(TimeOfDayRange other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CompareTo(TimeOfDayRange other)] called");
			if (StartTime < other.StartTime) return -1;
			// Ranges with equal starts compare as 0 even when their ends differ, unlike Equals.
			return StartTime.Equals(other.StartTime) ? 0 : 1;
		}

		#endregion

		public bool Equals(TimeOfDayRange other)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			return other.StartTime.Equals(StartTime) && other.EndTime.Equals(EndTime);
		}

		public override bool Equals(object obj)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Equals] called");
			return !ReferenceEquals(obj, null) && (obj is TimeOfDayRange) && Equals((TimeOfDayRange)obj);
		}

		public override int GetHashCode()
		{
			// Both hashes get the same factor before the XOR, so a range and its start-end swap
			// hash alike.
			int result = itsStartTime.GetHashCode() * 397;
			result = result ^ (itsEndTime.GetHashCode() * 397);
			return result;
		}

		public static bool operator ==(TimeOfDayRange left, TimeOfDayRange right)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[==] called");
			return left.Equals(right);
		}

		public static bool operator !=(TimeOfDayRange left, TimeOfDayRange right)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[!=] called");
			return !left.Equals(right);
		}

		public override string ToString()
		{
			return string.Format("StartTime={0}, EndTime={1}", StartTime, EndTime);
		}

		public bool WithinRange(TimeOfDay timeOfDay)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[WithinRange] called");
			// Example: 09:00 to 17:00 contains 12:00 but not 18:00; both ends are inclusive.
			if (StartTime <= EndTime) return ((StartTime <= timeOfDay) && (timeOfDay <= EndTime));
			// Example: 22:00 to 06:00 wraps, so 23:00 and 05:00 are inside and 12:00 is not.
			return ((StartTime <= timeOfDay) || (timeOfDay <= EndTime));
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeOfDayRange));
	}
}
