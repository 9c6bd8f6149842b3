/*
 * Collects broadcast timing samples for five series: futures, delta, straddles, option risk and
 * all-subscribed. For each series it keeps the latest value, a running average and a sample count.
 * Each Set method records its sample as the latest value and folds it into that series' average
 * through GetAverageTime, which also advances the count. RtdBrodcastStatistics copies the current
 * fields into a read-only snapshot for reporting.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    public class RTDBrodcastStatisticsManager
    {
        private long itsLastFuturesBroadcastTime;
        private long itsLastDeltaBroadcastTime;
        private long itsLastStraddlesBroadcastTime;
        private long itsLastOptionRiskBroadcastTime;
        private long itsAverageFuturesBroadcastTime;

        private long itsLastBroadcastAllTime;
        private long itsAverageBroadcastAllTime;

        private long itsAverageDeltaBroadcastTime;
        private long itsAverageStraddlesBroadcastTime;
        private long itsAverageOptionRiskBroadcastTime;

        /// <summary>
        /// Sample counts per series, advanced by GetAverageTime. They start at zero, so the first
        /// sample of a series becomes its average directly.
        /// </summary>
        private long itsFuturesBroadcastCount;
        private long itsBroadcastAllCount;
        private long itsDeltaBroadcastCount;
        private long itsStraddlesBroadcastCount;
        private long itsOptionRiskBroadcastCount;

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (RTDBrodcastStatisticsManager));

        /// <summary>
        /// Incremental mean: increments the count, rebuilds the old total as previous count times
        /// previous average, adds the sample and divides by the new count. Example: count 2,
        /// average 10, sample 40 gives count 3 and (2*10+40)/3 = 20. The division is integer, so
        /// fractions truncate: count 1, average 10, sample 15 gives 25/2 = 12.
        /// </summary>
        private long GetAverageTime(ref long previousCount, ref long previousAverage, long newValue)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("GetAverageTime called.");
            try
            {
                // The count rises before the division, so a series starting at count 0 gets the
                // sample itself back: (0*0+v)/1 = v.
                previousCount++;
                return (((previousCount - 1)*previousAverage) + newValue)/previousCount;
            }
            catch (OverflowException)
            {
                // On failure the caller still assigns the returned value to the average, so the
                // sample is returned to match the previousAverage set here.
                previousCount = 1;
                previousAverage = newValue;
                return newValue;
            }
            catch (Exception e)
            {
                // Any other failure is logged and, like overflow, restarts the series with this
                // sample as its only entry.
                theLog.Error(e, e);
                previousCount = 1;
                previousAverage = newValue;
                return newValue;
            }
        }

        /// <summary>
        /// Builds a snapshot from the current field values. The argument order must follow the
        /// RTDBroadcastStatistics constructor: the five last values first, then the five averages.
        /// </summary>
        public IRTDBroadcastStatistics RtdBrodcastStatistics()
        {
            return new RTDBroadcastStatistics(itsLastBroadcastAllTime, itsLastFuturesBroadcastTime,
                                              itsLastDeltaBroadcastTime, itsLastStraddlesBroadcastTime,
                                              itsLastOptionRiskBroadcastTime, itsAverageBroadcastAllTime,
                                              itsAverageFuturesBroadcastTime, itsAverageDeltaBroadcastTime,
                                              itsAverageStraddlesBroadcastTime, itsAverageOptionRiskBroadcastTime);
        }

        /// <summary>
        /// Each setter stores the sample as the latest value, then assigns the recomputed average
        /// back to the same field it passed by ref, so the returned value is what ends up stored.
        /// </summary>
        public void SetLastBroadcastAllSubscribedTime(long value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SetLastBroadcastAllTime called.");
            itsLastBroadcastAllTime = value;
            itsAverageBroadcastAllTime = GetAverageTime(ref itsBroadcastAllCount, ref itsAverageBroadcastAllTime, value);
        }

        public void SetLastFuturesBroadcastTime(long value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SetLastFuturesBroadcastTime called.");
            itsLastFuturesBroadcastTime = value;
            itsAverageFuturesBroadcastTime = GetAverageTime(ref itsFuturesBroadcastCount,
                                                            ref itsAverageFuturesBroadcastTime, value);
        }

        public void SetLastDeltaBroadcastTime(long value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SetLastDeltaBroadcastTime called.");
            itsLastDeltaBroadcastTime = value;
            itsAverageDeltaBroadcastTime = GetAverageTime(ref itsDeltaBroadcastCount,
                                                          ref itsAverageDeltaBroadcastTime, value);
        }

        public void SetLastStraddlesBroadcastTime(long value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SetLastStraddlesBroadcastTime called.");
            itsLastStraddlesBroadcastTime = value;
            itsAverageStraddlesBroadcastTime = GetAverageTime(ref itsStraddlesBroadcastCount,
                                                              ref itsAverageStraddlesBroadcastTime, value);
        }

        public void SetLastOptionRiskBroadcastTime(long value)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("SetLastOptionRiskBroadcastTime called.");
            itsLastOptionRiskBroadcastTime = value;
            itsAverageOptionRiskBroadcastTime = GetAverageTime(ref itsOptionRiskBroadcastCount,
                                                               ref itsAverageOptionRiskBroadcastTime, value);
        }

        /// <summary>
        /// Gives read access to the current averages only; the latest values are reachable only
        /// through a snapshot.
        /// </summary>
        public long AverageBroadcastAllTime
        {
            get { return itsAverageBroadcastAllTime; }
        }

        public long AverageFuturesBroadcastTime
        {
            get { return itsAverageFuturesBroadcastTime; }
        }

        public long AverageDeltaBroadcastTime
        {
            get { return itsAverageDeltaBroadcastTime; }
        }

        public long AverageStraddlesBroadcastTime
        {
            get { return itsAverageStraddlesBroadcastTime; }
        }

        public long AverageOptionRiskBroadcastTime
        {
            get { return itsAverageOptionRiskBroadcastTime; }
        }
    }
}
