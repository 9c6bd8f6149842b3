/*
 * Wraps a DateTime as an IDateTime whose ordering, equality, hashing and text all come from Value.
 * UtcOffset reads the machine's current time zone at that value. An instance starts from the
 * current local time, a given DateTime, or date and time parts. Only the constructors and the
 * protected Value setter write the field, so a subclass can move an instance to another time.
 */
using System;

namespace Common.Domain
{
	/// <summary>
	/// Represents a point in time.
	/// </summary>
    [Serializable]
    public class SimpleDateTime : IDateTime
    {
        #region SimpleDateTime()

        /// <summary>
        /// Default to use current time
        /// </summary>
        public SimpleDateTime() : this(DateTime.Now)
        {
        }
        #endregion

        #region SimpleDateTime( DateTime )

        /// <summary>
        /// Initializes a new instance of the DateTime class.
        /// </summary>
        public SimpleDateTime( DateTime value )
        {
            itsValue = value;
		}
		#endregion

        #region SimpleDateTime( yr, month, day, hour, minute, second )

        /// <summary>
        /// Initializes a new instance from the specified date and time components.
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        public SimpleDateTime(int year, int month, int day, int hour, int minute, int second)
            : this(year, month, day, hour, minute, second, 0)
        {
        }
        #endregion

        #region SimpleDateTime( yr, month, day, hour, minute, second, ms )

        /// <summary>
        /// Initializes a new instance from the specified date and time components.
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        /// <param name="millisecond"></param>
        public SimpleDateTime(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            // The parts become a DateTime of Unspecified kind. Out-of-range parts, such as month
            // 13 or day 30 in February, make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            itsValue = new DateTime(year, month, day, hour, minute, second, millisecond);
        }
        #endregion

		#region UtcOffset

		/// <summary>
		/// Gets the offset from UTC of the current time zone
		/// at the date and time of this instance.
		/// </summary>
        public virtual TimeSpan UtcOffset
        {
            get
            {
                // The running machine's zone decides the result, and within that zone the offset
                // follows daylight saving at this date. In a zone that observes it, a summer value
                // and a winter value give offsets an hour apart.
                return TimeZone.CurrentTimeZone.GetUtcOffset( this.Value );
            }
        }
        #endregion

        #region Value

        /// <summary>
        /// Gets the value of this instance.
        /// </summary>
        public virtual DateTime Value
        {
            get
            {
                return itsValue;
            }
            protected set
            {
                // Changing the value from a subclass also changes the hash code, so an instance
                // moved this way no longer matches its bucket while it is a key in a hash set or
                // dictionary.
                itsValue = value;
            }
        }
        #endregion

        #region CompareTo( object value )

        /// <summary>
        /// Implemented to satisfy the IComparable interface
        /// </summary>
        /// <param name="value"></param>
        public virtual int CompareTo(object value)
        {
            // An argument that is not an IDateTime becomes null through the as cast, and the typed
            // overload then rejects it with ArgumentNullException.
            return CompareTo( value as IDateTime );
        }
		#endregion

		#region CompareTo( IDateTime other )

		/// <summary>
		/// Implemented to satisfy the IComparable{IDateTime} interface
		/// </summary>
		/// <param name="other"></param>
		public virtual int CompareTo( IDateTime other )
		{
            if ( object.ReferenceEquals( other, null ) )
                throw new ArgumentNullException( "other" );
			// DateTime comparison uses ticks only and ignores Kind. A local value and a UTC value
			// with the same clock reading therefore compare as equal, even though they are
			// different instants.
			return this.Value.CompareTo(other.Value);
		}
		#endregion

        #region Equals( IDateTime other )

        /// <summary>
        /// Implemented to satisfy the IEquatable{IDateTime} interface
        /// </summary>
        /// <param name="other"></param>
        public virtual bool Equals(IDateTime other)
        {
            // Null is unequal. Otherwise the two DateTime values are matched by ticks, as in
            // CompareTo, so Equals agrees with a CompareTo result of zero.
            return (!object.ReferenceEquals( other, null ) && object.Equals( this.Value, other.Value ));
        }
        #endregion

		#region Equals

		/// <summary>
		/// Determines whether the specified object is equal to this instance.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
        public override bool Equals(object value)
        {
            return Equals(value as IDateTime);
		}
		#endregion

		#region GetHashCode

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return this.Value.GetHashCode();
		}
		#endregion

		#region ToString

		/// <summary>
		/// Provides a string representation of this instance, using
		/// the default formatting of the current culture.
		/// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			// Formatting follows the current culture, so the same instance prints differently on
			// machines with different culture settings.
			return this.Value.ToString();
		}
		#endregion

		#region ToString( formatPattern )

		/// <summary>
		/// Provides a string representation of this instance, using
		/// the specified formatting.
		/// </summary>
		/// <param name="format">
		/// A String containing item containing the formatting for
		/// this item instance.
		/// </param>
		/// <returns></returns>
		public virtual string ToString(string format)
		{
			// Takes standard or custom DateTime format strings. An unknown single-letter pattern
			// throws FormatException.
			return this.Value.ToString(format);
		}
		#endregion

		private DateTime itsValue;
    }
}
