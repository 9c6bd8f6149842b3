namespace Common.Framework
{
	#region Using Directives

	using System;
	using Common.Logging;

	#endregion

	/// <summary>
	/// Holds a validated 0–23 hour, 0–59 minute and 0–59 second. default(TimeOfDay) is midnight.
	/// </summary>
	[Serializable]
	public struct TimeOfDay : IEquatable<TimeOfDay>
	{
		#region Fields

		private int itsHour;
		private int itsMinute;
		private int itsSecond;

		#endregion

		#region Constructors and Destructors

		public TimeOfDay(DateTime time)
			: this(time.Hour, time.Minute, time.Second)
		{
		}

		// ReSharper disable once MemberCanBePrivate.Global -- This is a public API.
		public TimeOfDay(int hour, int minute, int second)
		{
			if (theLog.IsDebugEnabled)
				theLog.DebugFormat("[TimeOfDay] Hour: {0}; Minute: {1}; Second: {2}", hour, minute, second);
			ValidateArguments(hour, minute, second);
			itsHour = hour;
			itsMinute = minute;
			itsSecond = second;
		}
		#endregion

		#region Properties

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public int Hour
		{
			get { return itsHour; }
		}

		public static TimeOfDay Midnight
		{
			get { return new TimeOfDay(0, 0, 0); }
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public int Minute
		{
			get { return itsMinute; }
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public int Second
		{
			get { return itsSecond; }
		}

		public static TimeOfDay SecondBeforeMidnight
		{
			get { return new TimeOfDay(23, 59, 59); }
		}

		#endregion

		#region Implemented Interfaces

		#region IEquatable<TimeOfDay>

		public bool Equals(TimeOfDay other)
		{
			return (other.Hour.Equals(Hour)) &&
				(other.Minute.Equals(Minute)) &&
				(other.Second.Equals(Second));
		}

		#endregion

		#endregion

		#region Public Methods and Operators

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null)) return false;
			// An object that is not a TimeOfDay returns false here rather than
			// throwing InvalidCastException.
			if (!(obj is TimeOfDay)) return false;
			return Equals((TimeOfDay)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Multiplying by 397 and XORing spreads the three fields. For example, 1:00:00
				// gives 397*397=157609.
				int final = itsHour;
				final = (final * 397) ^ itsMinute;
				final = (final * 397) ^ itsSecond;
				return final;
			}
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static TimeOfDay Parse(string timeOfDay)
		{
			// Empty pieces are removed, so "10::30" reads as 10:30:00. Segments after the third
			// are ignored, and int.Parse throws on text that is not a number.
			string[] segments = timeOfDay.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
			if (segments.Length < 1)
				throw new ArgumentException(
					string.Format("The timeOfDay argument passed to Parse must be of the form hh:mm:ss. Minutes and seconds are optional. The argument that was passed was {0}.", timeOfDay));
			if (Equals(segments.Length, 1)) return new TimeOfDay(int.Parse(segments[0]), 0, 0);
			if (Equals(segments.Length, 2)) return new TimeOfDay(int.Parse(segments[0]), int.Parse(segments[1]), 0);
			return new TimeOfDay(int.Parse(segments[0]), int.Parse(segments[1]), int.Parse(segments[2]));
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public override string ToString()
		{
			return string.Format("Hour: {0}; Minute: {1}; Second: {2}", Hour, Minute, Second);
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static bool operator ==(TimeOfDay left, TimeOfDay right)
		{
			return Equals(left, right);
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static bool operator >(TimeOfDay left, TimeOfDay right)
		{
			// Greater-than is defined as not equal and not less.
			if (left.Equals(right)) return false;
			return !(left < right);
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static bool operator >=(TimeOfDay left, TimeOfDay right)
		{
			if (left.Equals(right)) return true;
			return left > right;
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static bool operator !=(TimeOfDay left, TimeOfDay right)
		{
			return !Equals(left, right);
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static bool operator <(TimeOfDay left, TimeOfDay right)
		{
			if (left.Hour < right.Hour) return true;
			if (left.Hour > right.Hour) return false;

			if (left.Minute < right.Minute) return true;
			if (left.Minute > right.Minute) return false;

			if (left.Second < right.Second) return true;
			return false;
		}

		// ReSharper disable once UnusedMember.Global -- This is a public API.
		public static bool operator <=(TimeOfDay left, TimeOfDay right)
		{
			if (left.Equals(right)) return true;

			return left < right;
		}
		#endregion

		#region Methods

		private static void ValidateArguments(int hour, int minute, int second)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ValidateArguments] called");
			if (hour < 0 || hour > 23)
				throw new ArgumentException("hour must be between 0 and 23, inclusive");
			if (minute < 0 || minute > 59)
				throw new ArgumentException("minute must be between 0 and 59, inclusive");
			if (second < 0 || second > 59)
				throw new ArgumentException("second must be between 0 and 59, inclusive");
		}
		#endregion

		private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeOfDay));
	}
}
