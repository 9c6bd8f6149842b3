using System;

namespace Common.Domain
{
    /// <summary>
    /// A SimpleDateTime whose time of day is always midnight.
    /// </summary>
    [Serializable]
    public class SimpleDate : SimpleDateTime
    {
        #region Constructor and Destructor
        /// <summary>
        /// Creates a new instance of the <see cref="SimpleDate">date</see> with today's date.
        /// </summary>
        public SimpleDate()
            : base(DateTime.Now.Date)
        {
            
        }

        /// <summary>
        /// Creates a new instance of <see cref="SimpleDate">date</see>
        /// </summary>
        /// <param name="year">is the year value.  This must be positive</param>
        /// <param name="month">is the month of year.  This must be between 1 and 12 (inclusively)</param>
        /// <param name="day">is the day of month.  This must be between 1 and the last day of said month</param>
        public SimpleDate(int year, int month, int day)
            : base(new DateTime(year, month, day))
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SimpleDate">date</see>
        /// </summary>
        /// <param name="value">time of day is trimmed off</param>
        public SimpleDate(DateTime value)
            : base(value.Date)
        {
        }

        #endregion
    }
}
