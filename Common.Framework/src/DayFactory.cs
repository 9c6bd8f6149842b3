using System;

using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// Factory for creating <see cref="Day"/> instances.
    /// </summary>
    [Serializable]
    public class DayFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DayFactory"/> class.
        /// </summary>
        public DayFactory()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DayFactory] called");
        }
        /// <summary>
        /// Using the input bitwise value, creates a list of <see cref="Day"/> instances that
        /// correspond to each bit that is flipped on.
        /// </summary>
        /// <param name="bitwiseDayValue">The bitwise value of all the days represented as a single
        /// value.</param>
        /// <returns>A list of <see cref="Day"/> instances that represent each day for which a bit
        /// representing the day is flipped on in the <paramref name="bitwiseDayValue"/> input.
        /// </returns>
        public IListWithListBehaviors<Day> Create(int bitwiseDayValue)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Create] called");
            NormalList<Day> result = new NormalList<Day>();

            // See if each value is available, if so, return a value.
            // We care about getting all values returned (if they're all available) because
            // we expect the client code to be printing each value and making decisions based
            // upon their availability.
            if ((theSunday.BitwiseValue & bitwiseDayValue).Equals(theSunday.BitwiseValue))
                result.Add(theSunday);
            // Each day is tested separately rather than with else-if, so one input can yield
            // several days, always in Sunday-to-Saturday order.
            if ((theMonday.BitwiseValue & bitwiseDayValue).Equals(theMonday.BitwiseValue))
                result.Add(theMonday);
            if ((theTuesday.BitwiseValue & bitwiseDayValue).Equals(theTuesday.BitwiseValue))
                result.Add(theTuesday);
            if ((theWednesday.BitwiseValue & bitwiseDayValue).Equals(theWednesday.BitwiseValue))
                result.Add(theWednesday);
            if ((theThursday.BitwiseValue & bitwiseDayValue).Equals(theThursday.BitwiseValue))
                result.Add(theThursday);
            if ((theFriday.BitwiseValue & bitwiseDayValue).Equals(theFriday.BitwiseValue))
                result.Add(theFriday);
            if ((theSaturday.BitwiseValue & bitwiseDayValue).Equals(theSaturday.BitwiseValue))
                result.Add(theSaturday);

            // Guarded so the loop over the result runs only when debug output is enabled.
            if (theLog.IsDebugEnabled)
            {
                foreach (Day entry in result)
                    theLog.DebugFormat("[Create] returning a list with {0} in it", entry);
            }
            return result;
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(DayFactory));
        /// <summary>
        /// Shared static Day instances, so every call to Create returns references to these same
        /// objects rather than new ones.
        /// </summary>
        private static Day
            theSunday = new Day(DayOfWeek.Sunday),
            theMonday = new Day(DayOfWeek.Monday),
            theTuesday = new Day(DayOfWeek.Tuesday),
            theWednesday = new Day(DayOfWeek.Wednesday),
            theThursday = new Day(DayOfWeek.Thursday),
            theFriday = new Day(DayOfWeek.Friday),
            theSaturday = new Day(DayOfWeek.Saturday);
    }
}
