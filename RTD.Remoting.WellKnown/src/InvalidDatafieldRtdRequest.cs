/*
 * Stands in for a request whose data field was rejected, keeping the topic it came from so a reply
 * can reuse its id and path.
 */
using System;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class InvalidDatafieldRtdRequest : InvalidRTDRequest {
        public InvalidDatafieldRtdRequest(RTDTopicBase topic) : base(topic) {
            itsTopicId = topic.ExcelTopicId;
            itsTopic = topic;
        }

        public override IRTDMessage CreateRtdDataMessage(object value) {
            // Setting Value through RTDTopicBase also marks the new outbound topic Updated. The
            // reply is built from the captured topic alone.
            return new SimpleMessage(
                new RTDOutboundTopic(itsTopicId, RTDRequestBuilder.TopicArray(itsTopic)){
                    Value = "#INVALID_DATAFIELD"
                });
              
        }
        // ReSharper disable InconsistentNaming
        private int itsTopicId;
        private RTDTopicBase itsTopic;
        // ReSharper restore InconsistentNaming
    }
}
