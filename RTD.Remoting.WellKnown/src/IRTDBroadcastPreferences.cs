/*
 * Read-only on/off flags, one per broadcast kind: futures prices, deltas, option risks and
 * straddles.
 */
namespace RTD.Remoting.WellKnown
{
    public interface IRTDBroadcastPreferences
    {
        bool BroadcastFuturesPrices { get; }
        bool BroadcastDeltas { get; }
        bool BroadcastOptionRisks { get; }
        bool BroadcastStraddles { get; }
    }
}
