/*
 * Maps a time of day to a one-character bracket code by checking it against a fixed table of day
 * ranges. The static constructor fills one shared table, keyed by range, before any instance
 * exists: one range from midnight to 7:00, quarter-hour ranges from 7:00 to 15:15, and one range
 * from 15:15 to 23:59:59. Each instance holds only a time and a venue. Reading ID scans the table,
 * returns the code of the first range that contains the time, and records that range for
 * TimeRange. TimeRange therefore only reflects a match after ID has been read.
 */
using Common.Domain;
using Common.Framework;
using Common.Logging;
using System;
using System.Collections.Generic;

namespace Markets.Domain
{
    [Serializable]
    public class CMETimeBracket : ITimeBracket
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(CMETimeBracket));

        /// <summary>
        /// Shared by all instances and written only in the static constructor; a duplicate key
        /// there would make Add throw and fail type initialization, so the ranges must stay
        /// distinct.
        /// </summary>
        private static IDictionary<TimeOfDayRangeOnSingleDay, IString> theTimeBracketHashTable = new Dictionary<TimeOfDayRangeOnSingleDay, IString>();

        private TimeOfDay itsTimeOfDay;

        private IVenue itsVenue;

        /// <summary>
        /// Set as a side effect of reading ID and left at its default until a read finds a matching
        /// range; a later read that finds none leaves the earlier range in place.
        /// </summary>
        private TimeOfDayRangeOnSingleDay itsTimeOfDayRange;

        /// <summary>
        /// Runs once before the type is first used, so the table is complete before any ID lookup.
        /// </summary>
        static CMETimeBracket()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CMETimeBracket] called");

            // Neighbouring ranges share their boundary times, e.g. 7:00 ends this range and starts
            // the next, so which code a boundary time gets depends on how WithinRange treats range
            // ends.
            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(0, 0, 0), new TimeOfDay(7, 0, 0)), new NormalString("$"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(7, 0, 0), new TimeOfDay(7, 15, 0)), new NormalString("A"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(7, 15, 0), new TimeOfDay(7, 30, 0)), new NormalString("B"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(7, 30, 0), new TimeOfDay(7, 45, 0)), new NormalString("C"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(7, 45, 0), new TimeOfDay(8, 00, 0)), new NormalString("D"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(8, 00, 0), new TimeOfDay(8, 15, 0)), new NormalString("E"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(8, 15, 0), new TimeOfDay(8, 30, 0)), new NormalString("F"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(8, 30, 0), new TimeOfDay(8, 45, 0)), new NormalString("G"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(8, 45, 0), new TimeOfDay(9, 00, 0)), new NormalString("H"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(9, 00, 0), new TimeOfDay(9, 15, 0)), new NormalString("I"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(9, 15, 0), new TimeOfDay(9, 30, 0)), new NormalString("J"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(9, 30, 0), new TimeOfDay(9, 45, 0)), new NormalString("K"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(9, 45, 0), new TimeOfDay(10, 00, 0)), new NormalString("L"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(10, 00, 0), new TimeOfDay(10, 15, 0)), new NormalString("M"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(10, 15, 0), new TimeOfDay(10, 30, 0)), new NormalString("N"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(10, 30, 0), new TimeOfDay(10, 45, 0)), new NormalString("O"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(10, 45, 0), new TimeOfDay(11, 00, 0)), new NormalString("P"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(11, 00, 0), new TimeOfDay(11, 15, 0)), new NormalString("Q"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(11, 15, 0), new TimeOfDay(11, 30, 0)), new NormalString("R"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(11, 30, 0), new TimeOfDay(11, 45, 0)), new NormalString("S"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(11, 45, 0), new TimeOfDay(12, 00, 0)), new NormalString("T"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(12, 00, 0), new TimeOfDay(12, 15, 0)), new NormalString("V"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(12, 15, 0), new TimeOfDay(12, 30, 0)), new NormalString("W"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(12, 30, 0), new TimeOfDay(12, 45, 0)), new NormalString("X"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(12, 45, 0), new TimeOfDay(13, 00, 0)), new NormalString("Y"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(13, 00, 0), new TimeOfDay(13, 15, 0)), new NormalString("Z"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(13, 15, 0), new TimeOfDay(13, 30, 0)), new NormalString("2"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(13, 30, 0), new TimeOfDay(13, 45, 0)), new NormalString("3"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(13, 45, 0), new TimeOfDay(14, 00, 0)), new NormalString("4"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(14, 00, 0), new TimeOfDay(14, 15, 0)), new NormalString("5"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(14, 15, 0), new TimeOfDay(14, 30, 0)), new NormalString("6"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(14, 30, 0), new TimeOfDay(14, 45, 0)), new NormalString("7"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(14, 45, 0), new TimeOfDay(15, 00, 0)), new NormalString("8"));

            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(15, 00, 0), new TimeOfDay(15, 15, 0)), new NormalString("9"));

            // Catch-all for the rest of the day; a time of 16:00 falls here and yields "%".
            theTimeBracketHashTable.Add(new TimeOfDayRangeOnSingleDay(new TimeOfDay(15, 15, 0), new TimeOfDay(23, 59, 59)), new NormalString("%"));
        }

        /// <summary>
        /// Stores the time and venue only; the bracket is not resolved until ID is read.
        /// </summary>
        public CMETimeBracket(TimeOfDay timeOfDay, IVenue venue)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CMETimeBracket] called");

            itsTimeOfDay = timeOfDay;

            itsVenue = venue;
        }

        public virtual IString ID
        {
            get
            {
                // Scans every key rather than hashing, because the lookup is by containment, not
                // equality. For 7:20 the scan stops at the 7:15–7:30 key and returns "B"; for
                // 10:05 it returns "M".
                foreach (TimeOfDayRangeOnSingleDay r in theTimeBracketHashTable.Keys)
                {
                    if (r.WithinRange(itsTimeOfDay))
                    {
                        itsTimeOfDayRange = r;

                        // Indexing with the key just enumerated always succeeds, since the table
                        // is not modified after the static constructor.
                        return theTimeBracketHashTable[r];
                    }
                }

                // Fallback when no range contains the time; a new "?" is returned on each call and
                // TimeRange is not updated.
                return new NormalString("?");
            }
        }

        /// <summary>
        /// Read ID first, because this getter does no lookup of its own.
        /// </summary>
        public virtual TimeOfDayRangeOnSingleDay TimeRange
        {
            get { return itsTimeOfDayRange; }
        }

        public virtual IVenue Venue
        {
            get { return itsVenue; }
        }
    }
}
