/*
 * Measures the milliseconds between two times with the base TimeHelper. UTC inputs are converted
 * to local time first, and the result is adjusted around local daylight-saving changes. If the
 * span moves from standard time into daylight time, and the later time falls in the 2 o'clock hour
 * of the same day, the span is measured only up to 2:00. The change back to standard time needs no
 * adjustment, because the base measures on the UTC timeline.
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
      // The later time is tested as it would be one hour on.
      bool laterTimeIsDaylightSavings = localMoreRecentTime.AddHours(1).IsDaylightSavingTime();
      if( TimeCrossesFromNonDaylightSavingsToDaylightSavings(originalTimeIsDaylightSavings, laterTimeIsDaylightSavings) ) {
        if( ShouldCalculateMillisecondsTo2AM(localOriginalTime, localMoreRecentTime) ) {
          // Example: 01:15 to 02:40 on the day of the change is measured from 01:15 to 02:00 only.
          return base.CalculateMillisecondsPassed(localOriginalTime, new DateTime(localMoreRecentTime.Year, localMoreRecentTime.Month, localMoreRecentTime.Day, 2, 0, 0));
        }
      }
      return base.CalculateMillisecondsPassed(localOriginalTime, localMoreRecentTime);
    }

    private bool ShouldCalculateMillisecondsTo2AM(DateTime localOriginalTime, DateTime localLaterTime) {
      return !localOriginalTime.Hour.Equals(localLaterTime.Hour) 
        && localOriginalTime.Year.Equals(localLaterTime.Year) 
        && localOriginalTime.Month.Equals(localLaterTime.Month) 
        && localOriginalTime.Day.Equals(localLaterTime.Day) 
        && localLaterTime.Hour.Equals(2);
    }

    #region TimeCrossesDaylightSavingsComparison
    private bool TimeCrossesFromNonDaylightSavingsToDaylightSavings(bool originalDayIsDaylightSavings, bool laterDayIsDaylightSavings) {
      return !originalDayIsDaylightSavings && laterDayIsDaylightSavings;
    }
    #endregion TimeCrossesDaylightSavingsComparison
    private static ILog theLog = new LoggerManager().GetLogger(typeof(TimeHelperThatTakesDaylightSavingsConsiderationIntoCalculatedMillisecondsPassed));
  }
}
