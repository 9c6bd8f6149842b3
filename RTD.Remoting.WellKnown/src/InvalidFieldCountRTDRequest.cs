/*
 * Stores a topic and its Excel topic id at construction and, whatever value it is offered, answers
 * with a single-topic SimpleMessage. That message's outbound topic carries the same id, the topic
 * array built from the stored topic and the text #INVALID_FIELDCOUNT.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    internal class InvalidFieldCountRTDRequest : InvalidRTDRequest
    {
        private readonly int itsTopicId;
        private readonly RTDTopicBase itsTopic;

        public InvalidFieldCountRTDRequest(RTDTopicBase topic)
            : base(topic)
        {
            itsTopicId = topic.ExcelTopicId;
            itsTopic = topic;
        }

        public override IRTDMessage CreateRtdDataMessage(object value)
        {
            var invalidTopic = new RTDOutboundTopic(itsTopicId, RTDRequestBuilder.TopicArray(itsTopic)) { Value = "#INVALID_FIELDCOUNT" };

            return new SimpleMessage(invalidTopic);
        }
    }
}
