/*
 * A DateRange that carries price-change values at its start and end and interpolates linearly
 * between them by date. The slope is the end value minus the start value, divided by the length of
 * the range in days. GetLinearProjectedValue extends that line to any date, including dates
 * outside the range. GetAdustedLinearProjectedValue moves an existing value toward the projection
 * by a given fraction. The base constructor rejects an end date earlier than the start date.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    public class ValuedDateRange : DateRange
    {
        #region Fields
        private readonly decimal itsPriceChangeAtStart;
        private readonly decimal itsPriceChangeAtEnd;

        private static ILog theLog = new LoggerManager().GetLogger(typeof(ValuedDateRange));
        #endregion

        #region Constructors
        public ValuedDateRange(DateTime start, decimal priceChangeAtStart, DateTime end, decimal priceChangeAtEnd)
            : base(new SimpleDateTime(start), new SimpleDateTime(end))
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[ValuedDateRange] called");
            itsPriceChangeAtStart = priceChangeAtStart;
            itsPriceChangeAtEnd = priceChangeAtEnd;
        }
        #endregion

        #region Properties

        #region Public
        /// <summary>
        /// Example: a start value of 2.0 and an end value of 5.0 give a delta of 3.0.
        /// </summary>
        public virtual decimal ChangeDelta
        {
            get { return PriceChangeAtEnd - PriceChangeAtStart; }
        }
        public virtual decimal PriceChangeAtEnd
        {
            get { return itsPriceChangeAtEnd; }
        }
        public virtual decimal PriceChangeAtStart
        {
            get { return itsPriceChangeAtStart; }
        }
        #endregion

        #region Protected
        /// <summary>
        /// The TimeSpan includes time of day, so a range of 12 hours counts as 0.5 days; the double
        /// result is cast to decimal.
        /// </summary>
        protected virtual decimal TotalDays
        {
            // Zero when start equals end, in which case the slope calculations below use a
            // slope of zero.
            get { return (decimal)((To.Value - From.Value).TotalDays); }
        }
        #endregion
        #endregion

        #region Methods

        #region Public
        public virtual decimal GetAdustedLinearProjectedValue(DateTime expirationDate, decimal existingValue, decimal adjustment)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetAdustedLinearProjectedValue] called");
            decimal totalDays = TotalDays;
            decimal slope = totalDays == 0 ? 0 : ChangeDelta / totalDays;
            decimal daysFromStart = (decimal)((expirationDate - From.Value).TotalDays);
            decimal priceChangeAtStart = PriceChangeAtStart;
            // Example: start value 2.0, end value 5.0 and a 10-day range give a slope of 0.3, so a
            // date 4 days after the start projects 0.3 * 4 + 2.0 = 3.2.
            decimal projectedValue = (slope * daysFromStart) + priceChangeAtStart;
            decimal difference = projectedValue - existingValue;
            // An adjustment of 0 keeps existingValue and 1 returns the projection. Example:
            // existing value 3.0, projection 3.2 and adjustment 0.5 give 0.2 * 0.5 + 3.0 = 3.1.
            return (difference * adjustment) + existingValue;
        }

        /// <summary>
        /// Gets the projected value.
        /// </summary>
        /// <param name="asOfDate">As of date.</param>
        /// <returns></returns>
        public virtual decimal GetLinearProjectedValue(DateTime asOfDate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetProjectedValue] called");
            decimal totalDays = TotalDays;
            decimal slope = totalDays == 0 ? 0 : ChangeDelta / totalDays;
            // A date before From gives negative days, so the line continues past both ends of the
            // range and is not clamped.
            decimal daysFromStart = (decimal)((asOfDate - From.Value).TotalDays);
            decimal priceChangeAtStart = PriceChangeAtStart;
            return (slope * daysFromStart) + priceChangeAtStart;
        } 
        public override string ToString()
        {
            // Formats the raw DateTime values and both price changes, not the IDateTime objects
            // that the base ToString prints.
            return String.Format("{0} - {1} {2} - {3}", From.Value, To.Value, PriceChangeAtStart, PriceChangeAtEnd);
        }
        #endregion

        #endregion
    }
}
