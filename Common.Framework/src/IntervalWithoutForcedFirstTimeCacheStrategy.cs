/*
 * A version of IntervalCacheStrategy whose first-time check always answers false. A state seen for
 * the first time therefore gets no special handling from that hook, and refreshing depends on the
 * base class's other checks. Both constructors pass the interval in seconds, and optionally an
 * ITimeHelper, straight to the base.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
    [Serializable]
    public class IntervalWithoutForcedFirstTimeCacheStrategy<TState> : IntervalCacheStrategy<TState>
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(IntervalWithoutForcedFirstTimeCacheStrategy<>));
        public IntervalWithoutForcedFirstTimeCacheStrategy(int retrieveIntervalInSeconds)
            : base(retrieveIntervalInSeconds)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IntervalWithoutForcedFirstTimeCacheStrategy] called");
        }

        public IntervalWithoutForcedFirstTimeCacheStrategy(int retrieveIntervalInSeconds, ITimeHelper timeHelper)
            : base(retrieveIntervalInSeconds, timeHelper)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IntervalWithoutForcedFirstTimeCacheStrategy] called");
        }

        protected override bool IsFirstTimePassingParticularState(TState state)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[IsFirstTimePassingParticularState] called");
            // The state is not inspected; every state counts as already seen.
            return false;
        }
    }
}
