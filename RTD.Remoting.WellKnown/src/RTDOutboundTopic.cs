/*
 * Topic whose direction is fixed to OUT; RTDTopicBase validates and stores the id and topic array.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class RTDOutboundTopic : RTDTopicBase {
        public RTDOutboundTopic(
            int excelTopicId,
            Array topic) : base(excelTopicId, topic) {
            if (theLog.IsTraceEnabled) theLog.Trace("[RTDInboundTopic](int, Array) called");
        }

        /// <summary>
        /// RTDTopicFactory.CreateTopic builds this class for Direction.OUT.
        /// </summary>
        public override RTDTopicFactory.Direction Direction {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RTDOutboundTopic));
        // ReSharper restore InconsistentNaming
    }
}
