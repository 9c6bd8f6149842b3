/*
 * Topic whose direction is fixed to IN. RTDTopicBase validates and stores the topic array,
 * rejecting null or empty arrays before this constructor's body runs.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class RTDInboundTopic : RTDTopicBase {
        public RTDInboundTopic(
            int excelTopicId,
            Array topic) : base(excelTopicId, topic) {
            if (theLog.IsTraceEnabled) theLog.Trace("[RTDInboundTopic](int, Direction, Array, object) called");
            {
                if (ReferenceEquals(topic, null))
                    throw new ArgumentNullException("topic");
            }
        }

        /// <summary>
        /// RTDTopicFactory.CreateTopic builds this class for Direction.IN.
        /// </summary>
        public override RTDTopicFactory.Direction Direction {
            get { return RTDTopicFactory.Direction.IN; }
        }

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RTDInboundTopic));
        // ReSharper restore InconsistentNaming
    }
}
