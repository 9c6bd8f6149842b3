/*
 * Read-only view of broadcast timings: the last value and the running average for each of four
 * kinds, futures, delta, straddles and option risk.
 */
namespace RTD.Remoting.WellKnown
{
    public interface IRTDBroadcastStatistics
    {
        long LastFuturesBroadcastTime { get; }
        long LastDeltaBroadcastTime { get; }
        long LastStraddlesBroadcastTime { get; }
        long LastOptionRiskBroadcastTime { get; }
        long AverageFuturesBroadcastTime { get; }
        long AverageDeltaBroadcastTime { get; }
        long AverageStraddlesBroadcastTime { get; }
        long AverageOptionRiskBroadcastTime { get; }
    }
}
