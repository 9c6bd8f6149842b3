/*
 * Holds valued date ranges in insertion order and projects a value for a date from the first range
 * that contains it. When overlaps are disallowed, each new range is checked against all earlier
 * ones, and any overlap throws, which aborts construction.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public class ValuedDateRangeCollection
    {
        private readonly bool itsAllowOverlaps;

        private static ILog theLog;

        private IList<ValuedDateRange> itsDateRanges;

        public virtual int Count
        { get { return itsDateRanges.Count; } }

        public ValuedDateRangeCollection (
            IEnumerable<ValuedDateRange> dateRanges, bool allowOverlaps = true )
        {
            // Set before any Add call, because Add reads it to choose between a plain append and
            // overlap checking.
            itsAllowOverlaps = allowOverlaps;
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[ValuedDateRangeCollection] called" );
            if ( ReferenceEquals ( dateRanges, null ) ) throw new ArgumentNullException ( "dateRanges" );
            itsDateRanges = new List<ValuedDateRange>();
            // Ranges are added in input order. With overlaps disallowed, the first conflicting
            // range throws ArgumentException and no collection is built.
            dateRanges.ToList().ForEach ( Add );
        }

        public virtual decimal GetLinearProjectedValue( DateTime asOfDate )
        {
            if ( theLog.IsTraceEnabled ) theLog.Trace ( "[GetValueFor] called" );
            // FirstOrDefault takes the earliest inserted match, so with overlaps allowed an
            // earlier range wins over a later one covering the same date. A date inside no range
            // throws ArgumentException.
            ValuedDateRange theFoundDateRange = itsDateRanges.FirstOrDefault( d => d.Contains( asOfDate ) );
            if( ReferenceEquals( theFoundDateRange, null ) ) throw new ArgumentException( string.Format( "The date range containing {0} was not found.", asOfDate ) );
            return theFoundDateRange.GetLinearProjectedValue( asOfDate );
        }

        protected virtual void Add( ValuedDateRange dateRange )
        {
            if( itsAllowOverlaps )
            {
                itsDateRanges.Add( dateRange );
            }
            else
            {
                if( itsDateRanges.Count.Equals( 0 ) )
                {
                    itsDateRanges.Add( dateRange );
                    return;
                }

                bool theIsEarlyEndingOfDateRangeWithinRangeTestPassed;
                bool theIsLaterStartOfDateRangeWithinRangeTestPassed;

                foreach( ValuedDateRange d in itsDateRanges )
                {
                    // Overlap is tested in both directions, the existing range against the new one
                    // and the new one against the existing range. Either test returning true
                    // rejects the new range.
                    theIsEarlyEndingOfDateRangeWithinRangeTestPassed = d.Overlaps( dateRange );

                    theIsLaterStartOfDateRangeWithinRangeTestPassed =
						dateRange.Overlaps( d );

                    if( theIsEarlyEndingOfDateRangeWithinRangeTestPassed ||
                        theIsLaterStartOfDateRangeWithinRangeTestPassed )
                        throw new ArgumentException( "Date ranges may not overlap." );
                }

                // Reached only after every existing range has passed both tests.
                itsDateRanges.Add( dateRange );
            }
        }

        static ValuedDateRangeCollection()
        {
            theLog = new LoggerManager().GetLogger( typeof( ValuedDateRangeCollection ) );
        }
    }
}
