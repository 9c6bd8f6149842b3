/*
 * A value type wrapping DayOfWeek that adds a full name, a three-letter abbreviation, a one-bit
 * mask value and a wrapping NextDay. Equality and hashing depend only on the wrapped DayOfWeek.
 * default(Day) holds 0, which is DayOfWeek.Sunday.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public struct Day : IEquatable<Day>
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(Day));
        private DayOfWeek itsValue;

        public Day(DayOfWeek value)
        {
            itsValue = value;
            // Logs on every construction, including each Day created by NextDay.
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[Day] set to a value of {0}", value);
        }

        public string Abbreviation
        {
            // Takes the first three letters of the enum name, e.g. "Wednesday" gives "Wed".
            get { return FullName.Substring(0, 3); }
        }

        public int BitwiseValue
        {
            get
            {
                // Each day gets its own bit, from Sunday 0x1 through Saturday 0x40. Days can
                // therefore be OR-ed into a seven-bit mask, e.g. Monday | Friday = 0x22.
                switch (itsValue)
                {
                    case DayOfWeek.Sunday:
                        return 0x1;
                    case DayOfWeek.Monday:
                        return 0x2;
                    case DayOfWeek.Tuesday:
                        return 0x4;
                    case DayOfWeek.Wednesday:
                        return 0x8;
                    case DayOfWeek.Thursday:
                        return 0x10;
                    case DayOfWeek.Friday:
                        return 0x20;
                    case DayOfWeek.Saturday:
                    // Any value outside the seven enum members falls through to Saturday's bit.
                    default:
                        return 0x40;
                }
            }
        }

        public DayOfWeek DayOfWeek
        {
            get { return itsValue; }
        }

        public string FullName
        {
            get { return itsValue.ToString(); }
        }

        #region IEquatable<Day> Members

        public bool Equals(Day other)
        {
            // Compares the two enum values as boxed objects, which compares their numbers.
            return Equals(other.itsValue, itsValue);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;

            // Only a boxed Day can be equal; any other type gives false.
            return obj is Day && Equals((Day) obj);
        }

        public override int GetHashCode()
        {
            return itsValue.GetHashCode();
        }

        #endregion

        public Day NextDay()
        {
            // Adds one to the enum's number and wraps 7 back to Sunday. For example Saturday (6) +
            // 1 = 7 gives Sunday, and Tuesday (2) + 1 = 3 gives Wednesday.
            int result = ((int)DayOfWeek) + 1;
            return result.Equals(7) ? new Day(DayOfWeek.Sunday) : new Day((DayOfWeek) result);
        }

        public static bool operator ==(Day left, Day right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Day left, Day right)
        {
            return ! left.Equals(right);
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}
