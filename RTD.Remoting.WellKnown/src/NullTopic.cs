/*
 * Placeholder topic with Excel id 0 and direction OUT. Its single empty-string element satisfies
 * the base class's non-empty check, and its Name comes out as an empty string.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class NullTopic : RTDTopicBase {
        public NullTopic() : base(0, new[] {string.Empty }) {
            if (theLog.IsTraceEnabled) theLog.Trace("[NullTopic] called");
        }

        public override RTDTopicFactory.Direction Direction {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(NullTopic));
        // ReSharper restore InconsistentNaming
    }
}
