using System;
using System.Collections.Generic;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Inclusive date range; the constructor requires To not to be earlier than From.
    /// </summary>
    [Serializable]
    public class DateRange
    {
        #region Fields
        IDateTime itsFromDate;
        IDateTime itsToDate;

        private static ILog theLog = new LoggerManager().GetLogger(typeof(DateRange));
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DateRange"/> class from fromdate inclusive to todate inclusive.
        /// </summary>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param>
        /// <exception cref="ArgumentNullException">fromDate</exception>
        /// <exception cref="ArgumentNullException">Thrown when
        /// <para><c>toDate</c> is null</para>
        /// <para><c>fromDate</c> is null</para>
        /// </exception>
        public DateRange(IDateTime fromDate, IDateTime toDate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("DateRange(IDateTime fromDate, IDateTime toDate) called");
            if (ReferenceEquals(fromDate, null)) throw new ArgumentNullException("fromDate");
            if (ReferenceEquals(toDate, null)) throw new ArgumentNullException("toDate");
            // Equal dates are allowed, giving a range of a single point in time.
            if (toDate.CompareTo(fromDate) < 0)
                throw new DomainException("A DateRange instance cannot be created with a to date that is earlier than the from date");
            itsFromDate = fromDate;
            itsToDate = toDate;
        } 
        #endregion

        #region Properties
        #region Public
        /// <summary>
        /// Builds a new list on every call: one entry per day from From, stepping 24 hours while
        /// the value is at or before To. For example, 1st to 3rd gives three dates.
        /// </summary>
        public virtual IEnumerable<DateTime> Dates
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[Dates] called");
                var to = itsToDate.Value;
                var from = itsFromDate.Value;
                IList<DateTime> dates = new List<DateTime>();
                // The time of day of From is kept, so To's time of day decides whether the last
                // day is included.
                for(;from<=to;from = from.AddDays(1)){dates.Add(from);}
                return dates;
            }
        }

        /// <summary>
        /// Gets the from.
        /// </summary>
        /// <value>The from.</value>
        public virtual IDateTime From
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("From getter called");
                return itsFromDate;
            }
        }

        /// <summary>
        /// Gets to.
        /// </summary>
        /// <value>To.</value>
        public virtual IDateTime To
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("To getter called");
                return itsToDate;
            }
        } 
        #endregion
        #endregion

        #region Methods
        #region Public
        /// <summary>
        /// Checks to see whether a dateTime falls within the dateRange.
        /// </summary>
        /// <param name="dateTime">The dateTime instance that is to be checked.</param>
        /// <returns><c>true</c> if the dateTime falls within the range, otherwise <c>false</c></returns>
        public virtual bool Contains(DateTime dateTime)
        {
            // Both ends are inclusive and the times of day are compared too.
            return  (dateTime >= From.Value && dateTime <= To.Value);
        }
        /// <summary>
        /// Checks whether the instance of dateRange instance overlaps another.
        /// </summary>
        /// <param name="dateRange">The dateRange that will be tested for overlap.</param>
        /// <returns></returns>
        public virtual bool Overlaps(DateRange dateRange)
        {
            // Checking both directions covers partial overlap and one range fully inside the
            // other; ranges that only touch at an end still count as overlapping.
            return Contains(dateRange.From.Value) || Contains(dateRange.To.Value) ||  dateRange.Contains(From.Value) || dateRange.Contains(To.Value);
        }
        public override string ToString()
        {
            return "DateRange From: " + From + "; To: " + To;
        } 
        #endregion
        #endregion
    }
}
