/*
 * Holds a time zone's standard and display names, base UTC offset and daylight saving adjustment,
 * all fixed once the constructor has checked them. It can be built from a TimeZoneInfo, which
 * supplies that zone's names and offset, or from the four values directly. Two instances are equal
 * when their names and offset match, whatever their adjustments. The hash uses only the standard
 * name, which stays consistent with that equality.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class TimeZoneImp : ITimeZone, IEquatable<ITimeZone>
    {
        private IDaylightSavingsTimeAdjustment itsDaylightSavingsAdjustment; 
        private string itsStandardName;
        private string itsDisplayName;
        private TimeSpan itsBaseUtcOffset;

        /// <summary>
        /// Static, so one logger is shared by all instances and is not part of the serialized
        /// state.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeZoneImp));

        public TimeZoneImp(TimeZoneInfo info, IDaylightSavingsTimeAdjustment daylightSavingsTimeAdjustment)
            :this(info.StandardName, info.DisplayName, info.BaseUtcOffset, daylightSavingsTimeAdjustment)
        {
            // Runs after the chained constructor has finished, so this trace line follows that
            // constructor's debug line.
            if (theLog.IsTraceEnabled) theLog.Trace("[TimeZoneImp(TimeZoneInfo info, IDaylightSavingsTimeAdjustment daylightSavingsTimeAdjustment)] called");
        }

        public TimeZoneImp(string standardName, string displayName, TimeSpan baseUtcOffset, IDaylightSavingsTimeAdjustment daylightSavingsAdjustment)
        {
            // Names must be non-empty and the adjustment non-null, while any offset, including
            // zero or negative, is accepted.
            if (string.IsNullOrEmpty(standardName))
                throw new ArgumentException("standardName cannot be null or empty");
            if (string.IsNullOrEmpty(displayName))
                throw new ArgumentException("displayName cannot be null or empty");
            if (object.ReferenceEquals(daylightSavingsAdjustment, null))
                throw new ArgumentNullException("daylightSavingsAdjustment");

            itsStandardName = standardName;
            itsDisplayName = displayName;
            itsBaseUtcOffset = baseUtcOffset;
            itsDaylightSavingsAdjustment = daylightSavingsAdjustment;

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[TimeZoneImp(string standardName, string displayName, TimeSpan baseUtcOffset, IDaylightSavingsTimeAdjustment daylightSavingsAdjustment)] {0}", ToString());
        }

        #region ITimeZone Members

        public virtual TimeSpan BaseUtcOffset
        {
            get { return itsBaseUtcOffset; }
        }

        public virtual IDaylightSavingsTimeAdjustment DaylightSavingsAdjustment
        {
            get { return itsDaylightSavingsAdjustment; }
        }

        public virtual string DisplayName
        {
            get { return itsDisplayName; }
        }

        public virtual string StandardName
        {
            get { return itsStandardName; }
        }

        #endregion //ITimeZone Members

        #region IEquatable<ITimeZone> Members

        public virtual bool Equals(ITimeZone other)
        {
            if (object.ReferenceEquals(other, null))
                return false;

            // The daylight saving adjustment is left out, so zones that differ only there compare
            // equal. The two-argument Equals here is the static object form, which compares the
            // strings by value.
            return Equals(other.StandardName, StandardName) &&
                Equals(other.DisplayName, DisplayName) &&
                other.BaseUtcOffset.Equals(BaseUtcOffset);
        }
        #endregion //IEquatable<ITimeZone> Members
        public override bool Equals(object obj)
        {
            // Anything that is not an ITimeZone becomes null and so compares unequal.
            return Equals(obj as ITimeZone);
        }
        public override int GetHashCode()
        {
            return StandardName.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("StandardName: {0}; DisplayName: {1}; BaseUtcOffset: {2}",
                StandardName, DisplayName, BaseUtcOffset);
        }
    }
}
