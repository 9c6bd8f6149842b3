/*
 * Measures the milliseconds between two times with the base TimeHelper. UTC inputs are converted
 * to local time first, and the result is adjusted around local daylight-saving changes. If the
 * span moves from standard time into daylight time, and the later time falls in the 2 o'clock hour
 * of the same day, the span is measured only up to 2:00. If it moves from daylight time back to
 * standard time, one hour is added when the later time is at or after 2:00 and the earlier time,
 * given as local time, lies in the repeated hour, which the base reads as standard time.
 */
using System;
using Common.Logging;

namespace Common.Framework {
  [Serializable]
  public class TimeHelperThatTakesDaylightSavingsConsiderationIntoCalculatedMillisecondsPassed : TimeHelper {
    #region Constructor
    public TimeHelperThatTakesDaylightSavingsConsiderationIntoCalculatedMillisecondsPassed() {

    }
    #endregion Constructor

    public override long CalculateMillisecondsPassed(DateTime originalTime, DateTime moreRecentTime) {
      if( theLog.IsTraceEnabled ) theLog.Trace("[CalculateMillisecondsPassed] called");
      DateTime localOriginalTime = DateTimeKind.Utc.Equals(originalTime.Kind) ? originalTime.ToLocalTime() : originalTime;
      DateTime localMoreRecentTime = DateTimeKind.Utc.Equals(moreRecentTime.Kind) ? moreRecentTime.ToLocalTime() : moreRecentTime;
      bool originalTimeIsDaylightSavings = localOriginalTime.IsDaylightSavingTime();
      // The later time is tested as it would be one hour on, and this same flag is reused by the
      // check for the change back to standard time.
      bool laterTimeIsDaylightSavings = localMoreRecentTime.AddHours(1).IsDaylightSavingTime();
      if( TimeCrossesFromNonDaylightSavingsToDaylightSavings(originalTimeIsDaylightSavings, laterTimeIsDaylightSavings) ) {
        if( ShouldCalculateMillisecondsTo2AM(localOriginalTime, localMoreRecentTime) ) {
          // Example: 01:15 to 02:40 on the day of the change is measured from 01:15 to 02:00 only.
          return base.CalculateMillisecondsPassed(localOriginalTime, new DateTime(localMoreRecentTime.Year, localMoreRecentTime.Month, localMoreRecentTime.Day, 2, 0, 0));
        }
      }
      // For the change back to standard time, the earlier time is tested as it was one hour
      // before.
      originalTimeIsDaylightSavings = localOriginalTime.AddHours(-1).IsDaylightSavingTime();
      if( TimeCrossesFromDaylightSavingsToNonDaylightSavings(originalTimeIsDaylightSavings, laterTimeIsDaylightSavings) ) {
        if( localMoreRecentTime.Hour >= 2 ) {
          // Example: from 01:30 to 03:00 gives the base result plus 3,600,000. An earlier time
          // outside the repeated hour, or given in UTC, which names its instant, gets no extra hour.
          if( !DateTimeKind.Utc.Equals(originalTime.Kind) && ShouldAddHourToMillsecondsPassed(localOriginalTime) ) return base.CalculateMillisecondsPassed(localOriginalTime, localMoreRecentTime) + MillisecondsInOneHour;
        }
      }
      return base.CalculateMillisecondsPassed(localOriginalTime, localMoreRecentTime);
    }

    private bool ShouldAddHourToMillsecondsPassed(DateTime localOriginalTime) {
      return TimeZoneInfo.Local.IsAmbiguousTime(localOriginalTime);
    }

    private bool ShouldCalculateMillisecondsTo2AM(DateTime localOriginalTime, DateTime localLaterTime) {
      return !localOriginalTime.Hour.Equals(localLaterTime.Hour) 
        && localOriginalTime.Year.Equals(localLaterTime.Year) 
        && localOriginalTime.Month.Equals(localLaterTime.Month) 
        && localOriginalTime.Day.Equals(localLaterTime.Day) 
        && localLaterTime.Hour.Equals(2);
    }

    #region TimeCrossesDaylightSavingsComparison
    private bool TimeCrossesFromDaylightSavingsToNonDaylightSavings(bool originalDayIsDaylightSavings, bool laterDayIsDaylightSavings) {
      return originalDayIsDaylightSavings && !laterDayIsDaylightSavings;
    }
    private bool TimeCrossesFromNonDaylightSavingsToDaylightSavings(bool originalDayIsDaylightSavings, bool laterDayIsDaylightSavings) {
      return !originalDayIsDaylightSavings && laterDayIsDaylightSavings;
    }
    #endregion TimeCrossesDaylightSavingsComparison
    /// <summary>
    /// 60 minutes × 60 seconds × 1000 ms.
    /// </summary>
    private const long MillisecondsInOneHour = 3600000;
    private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeHelperThatTakesDaylightSavingsConsiderationIntoCalculatedMillisecondsPassed));
  }
}
