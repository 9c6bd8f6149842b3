/*
 * Stores a topic and its Excel topic id at construction and ignores the value it is offered. It
 * answers with a single-topic SimpleMessage whose outbound topic keeps that id and topic array and
 * carries the text #INVALID_TOPIC.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    internal class InvalidTopicRTDRequest : InvalidRTDRequest
    {
        private readonly int itsTopicId;
        private readonly RTDTopicBase itsTopic;

        public InvalidTopicRTDRequest(RTDTopicBase topic)
            : base(topic)
        {
            itsTopicId = topic.ExcelTopicId;
            itsTopic = topic;
        }

        public override IRTDMessage CreateRtdDataMessage(object value)
        {
            var invalidTopic = new RTDOutboundTopic(itsTopicId, RTDRequestBuilder.TopicArray(itsTopic)) {Value = "#INVALID_TOPIC"};

            return new SimpleMessage(invalidTopic);
        }
    }
}
