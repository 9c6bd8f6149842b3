/*
 * Stands in for a request whose inbound value was rejected, keeping the topic it came from so a
 * reply can reuse its id and path.
 */
using System;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class InvalidInboundValueRtdRequest : InvalidRTDRequest {
        public InvalidInboundValueRtdRequest(RTDTopicBase topic) : base(topic) {
            itsTopicId = topic.ExcelTopicId;
            itsTopic = topic;
        }

        public override IRTDMessage CreateRtdDataMessage(object value) {
            // Unlike the other invalid-request replies, this one wraps an inbound topic. Setting
            // Value marks that topic Updated.
            return new SimpleMessage(
                new RTDInboundTopic(itsTopicId, RTDRequestBuilder.TopicArray(itsTopic)) {
                    Value = "#INVALID_INBOUND_VALUE"
                });
        }

        // ReSharper disable InconsistentNaming
        private int itsTopicId;
        private RTDTopicBase itsTopic;
        // ReSharper restore InconsistentNaming
    }
}
