/*
 * Holds an immutable snapshot of broadcast timings: the last value and the running average for
 * futures, delta, straddles, option risk and an all-subscribed broadcast. The statistics manager
 * builds it by copying its current long fields, so a snapshot never reflects later samples. The
 * interface exposes only the four per-kind pairs, and the all-subscribed pair appears only in
 * ToString.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    internal class RTDBroadcastStatistics : IRTDBroadcastStatistics
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (RTDBroadcastStatistics));

        /// <summary>
        /// Values are stored exactly as given, with no unit or range check. A zero may be a real
        /// zero or may mean no sample had been recorded when the snapshot was taken, since the
        /// manager's fields start at zero.
        /// </summary>
        private readonly long itsLastBroadcastAllTime;
        private readonly long itsLastFuturesBroadcastTime;
        private readonly long itsLastDeltaBroadcastTime;
        private readonly long itsLastStraddlesBroadcastTime;
        private readonly long itsLastOptionRiskBroadcastTime;
        private readonly long itsAverageBroadcastAllTime;

        private readonly long itsAverageFuturesBroadcastTime;
        private readonly long itsAverageDeltaBroadcastTime;
        private readonly long itsAverageStraddlesBroadcastTime;
        private readonly long itsAverageOptionRiskBroadcastTime;

        /// <summary>
        /// Parameters come in two blocks of five, all last values first and then all averages, each
        /// block ordered all, futures, delta, straddles, option risk. Every parameter is a long, so
        /// swapping two positions still compiles, and callers must keep this order.
        /// </summary>
        public RTDBroadcastStatistics(long lastBroadcastAllTime,
                                      long lastFuturesBroadcastTime,
                                      long lastDeltaBroadcastTime,
                                      long lastStraddlesBroadcastTime,
                                      long lastOptionRiskBroadcastTime,
                                      long averageBroadcastAllTime,
                                      long averageFuturesBroadcastTime,
                                      long averageDeltaBroadcastTime,
                                      long averageStraddlesBroadcastTime,
                                      long averageOptionRiskBroadcastTime)
        {
            itsLastBroadcastAllTime = lastBroadcastAllTime;
            itsAverageBroadcastAllTime = averageBroadcastAllTime;

            itsLastFuturesBroadcastTime = lastFuturesBroadcastTime;
            itsLastDeltaBroadcastTime = lastDeltaBroadcastTime;
            itsLastStraddlesBroadcastTime = lastStraddlesBroadcastTime;
            itsLastOptionRiskBroadcastTime = lastOptionRiskBroadcastTime;

            itsAverageFuturesBroadcastTime = averageFuturesBroadcastTime;
            itsAverageDeltaBroadcastTime = averageDeltaBroadcastTime;
            itsAverageStraddlesBroadcastTime = averageStraddlesBroadcastTime;
            itsAverageOptionRiskBroadcastTime = averageOptionRiskBroadcastTime;
        }

        public override string ToString()
        {
            try
            {
                // Output shows each kind as last/average in the order delta, straddles, option
                // risk, futures, all, which differs from the constructor order. For example, a
                // delta last of 12 and average of 9 prints as Delta: 12/9.
                return string.Format("Last/Average RTD Broadcast Times. Delta: {0}/{1}, Straddles: {2}/{3}, Option Risk {4}/{5}, Futures: {6}/{7}, All {8}/{9}.", 
                                                 itsLastDeltaBroadcastTime, itsAverageDeltaBroadcastTime, itsLastStraddlesBroadcastTime, itsAverageStraddlesBroadcastTime,
                                                 itsLastOptionRiskBroadcastTime, itsAverageOptionRiskBroadcastTime, itsLastFuturesBroadcastTime, itsAverageFuturesBroadcastTime,
                                                 itsLastBroadcastAllTime, itsAverageBroadcastAllTime);
            }
            catch (Exception e)
            {
                // A formatting failure is logged and replaced by fixed text instead of reaching
                // the caller.
                theLog.Error(e, e);
                return "Unable to calculate RTD Broadcast Statistics";
            }
        }

        /// <summary>
        /// The eight getters return the stored values unchanged.
        /// </summary>
        public long LastFuturesBroadcastTime
        {
            get { return itsLastFuturesBroadcastTime; }
        }

        public long LastDeltaBroadcastTime
        {
            get { return itsLastDeltaBroadcastTime; }
        }

        public long LastStraddlesBroadcastTime
        {
            get { return itsLastStraddlesBroadcastTime; }
        }

        public long LastOptionRiskBroadcastTime
        {
            get { return itsLastOptionRiskBroadcastTime; }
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
