/*
 * A value type holding a set of distinct weekdays, with set-style equality: two instances are
 * equal when they hold the same days in any order. The constructor rejects repeated days by
 * checking each BitwiseValue against a running bit mask, then copies the array. The Days property
 * replaces a null array with an empty one, so default(DaysInWeek) behaves as the empty set. The
 * hash code sums the days' hash codes, which doesn't depend on order and so agrees with Equals.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Common.Logging;

#endregion

namespace Common.Framework
{
	[Serializable]
	public struct DaysInWeek : IEquatable<DaysInWeek>
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (DaysInWeek));

		#endregion

		#region Private Data

		private Day[] itsDays;

		#endregion

		#region Constructors

		public DaysInWeek(Day[] days)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DaysInWeek] called");

			ValidateArguments(days);

			// The caller's array is copied, so later changes to it don't affect this instance. The
			// Days setter instead stores the array it is given.
			itsDays = new Day[days.Length];

			for (int i = 0; i < days.Length; i++)
				itsDays[i] = days[i];
		}

		#endregion

		#region Properties

		public Day[] Days
		{
			get
			{
				// Ensures Equals, GetHashCode and ToString always work on an array, never on null.
				if (ReferenceEquals(itsDays, null))
					itsDays = new Day[0];

				return itsDays;
			}
			set { itsDays = value; }
		}

		#endregion

		#region Equality Members

		public bool Equals(DaysInWeek other)
		{
			// With duplicates forbidden, equal counts plus every day being found in other mean
			// equal sets. For example, {Mon, Wed} equals {Wed, Mon}.
			if (!Days.Length.Equals(other.Days.Length))
				return false;

			foreach (Day day in Days)
			{
				bool contained = false;

				foreach (Day otherDay in other.Days)
				{
					if (day.Equals(otherDay))
					{
						contained = true;
						break;
					}
				}

				if (!contained)
					return false;
			}

			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;
			if (obj.GetType() != typeof (DaysInWeek))
				return false;
			return Equals((DaysInWeek) obj);
		}

		public override int GetHashCode()
		{
			var returnValue = 0;

			// The sum doesn't depend on order, so {Mon, Wed} and {Wed, Mon} hash alike, as Equals
			// requires.
			foreach (Day day in Days)
				returnValue += day.GetHashCode();

			return returnValue;
		}

		#endregion

		#region Others

		public override string ToString()
		{
			var returnValue = new StringBuilder();

			foreach (Day day in Days)
			{
				// The separator goes before every day except the first, so three days give "a; b;
				// c".
				if (!returnValue.Length.Equals(0))
					returnValue.Append("; ");

				returnValue.Append(day.ToString());
			}

			return returnValue.ToString();
		}

		private static void ValidateArguments(IEnumerable<Day> days)
		{
			int daysCheckValue = 0;

			foreach (var day in days)
			{
				// A day whose bits are all set in the mask already is a repeat. Example: if two
				// days both have BitwiseValue 4, the first sets the mask to 4, then 4 & 4 == 4
				// rejects the second.
				if ((daysCheckValue & day.BitwiseValue) == day.BitwiseValue)
					throw 
						new ArgumentException("All instances in days array must be unique days of the week" + 
							" (there can be no two days that represent the same day)");

				daysCheckValue |= day.BitwiseValue;
			}
		}

		#endregion
	}
}
