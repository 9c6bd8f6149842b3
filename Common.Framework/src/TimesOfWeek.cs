/*
 * Holds one weekly time window as an immutable value: a begin and end TimeOfDay together with the
 * DaysInWeek it applies to. The constructor stores the three parts as given and logs them at debug
 * level. Equality, hashing and ToString all use exactly these three fields, so two windows built
 * from equal parts can stand in for each other as dictionary keys or set members.
 */
using System;

namespace Common.Framework
{
	/// <summary>
	/// Represents a range of times of day on a specified day of week. 
	/// For instance, on Monday between 5:00AM and 6:00AM.
	/// </summary>
	[Serializable]
	public struct TimesOfWeek : IEquatable<TimesOfWeek>
	{
		private TimeOfDay itsBeginTime;
		private TimeOfDay itsEndTime;
		private DaysInWeek itsDaysInWeek;

		/// <summary>
		/// Inits the range of times of day on a specified day of week, ie for instance, on Monday between 5:00am and 6am
		/// </summary>
		public TimesOfWeek(TimeOfDay beginTime, TimeOfDay endTime, DaysInWeek daysInWeek)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[TimesOfWeek] called");

			// Values are stored as given, with no check that the begin time comes before the end
			// time.
			itsBeginTime = beginTime;
			itsEndTime = endTime;
			itsDaysInWeek = daysInWeek;

			LogArguments(beginTime, endTime, daysInWeek);
		}

		/// <summary>
		/// Gets the beginning time of the time range.
		/// </summary>
		public TimeOfDay BeginTime
		{
			get { return itsBeginTime; }
		}

		/// <summary>
		/// Gets the days in the week that this time of day is in effect.
		/// </summary>
		public DaysInWeek DaysInWeek
		{
			get { return itsDaysInWeek; }
		}

		/// <summary>
		/// Gets the end time of the time range.
		/// </summary>
		public TimeOfDay EndTime
		{
			get { return itsEndTime; }
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		/// <param name="other">An object to compare with this object.</param>
		public bool Equals(TimesOfWeek other)
		{
			// Equal only when all three parts are equal by their own Equals.
			return other.itsBeginTime.Equals(itsBeginTime) && other.itsEndTime.Equals(itsEndTime) &&
			       other.itsDaysInWeek.Equals(itsDaysInWeek);
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(Object obj)
		{
			// A null or an object of any other type is simply unequal rather than causing an
			// invalid cast; a boxed TimesOfWeek is unboxed and compared by the typed overload.
			if (Object.ReferenceEquals(null, obj)) return false;
			return obj.GetType() != typeof (TimesOfWeek) ? false : Equals((TimesOfWeek) obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type. 
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Folds the three field hashes with the multiplier 397. Unchecked lets the
			// multiplication wrap around on overflow instead of throwing when the project builds
			// with overflow checking. Because it uses the same fields as Equals, equal windows
			// hash alike.
			unchecked
			{
				int result = itsBeginTime.GetHashCode();
				result = (result*397) ^ itsEndTime.GetHashCode();
				result = (result*397) ^ itsDaysInWeek.GetHashCode();
				return result;
			}
		}

		/// <summary>
		/// Converts to string.
		/// </summary>
		/// <returns>a <see cref="String"/> representing the object.</returns>
		public override String ToString()
		{
			return String.Format("beginTime: {0}; endTime: {1}; daysInWeek: {2}",
			                     itsBeginTime, itsEndTime, itsDaysInWeek);
		}

		/// <summary>
		/// Debug logging is guarded by IsDebugEnabled, so the format call costs nothing when debug
		/// output is off.
		/// </summary>
		private static void LogArguments(TimeOfDay beginTime, TimeOfDay endTime, DaysInWeek daysInWeek)
		{
			if (theLog.IsDebugEnabled) theLog.DebugFormat("beginTime: {0}; endTime: {1}; daysInWeek: {2}", beginTime, endTime, daysInWeek);
		}


		private static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof (TimesOfWeek));
	} //end struct TimesOfWeek
} //end namespace Common.Framework
