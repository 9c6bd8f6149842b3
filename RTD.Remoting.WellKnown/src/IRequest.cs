/*
 * Defines two contracts. A message names its topics, carries a refresh flag and pushes values out
 * through an UpdateMethod callback. A request exposes parsed topic fields, checks its own
 * validity, builds the data message for a value and keeps the last message it sent.
 */
using System;
using System.Collections.Generic;
using Common.Domain;

namespace RTD.Remoting.WellKnown
{
    public interface IRTDMessage
    {
        bool DoRefresh { get; }
        IEnumerable<RTDTopicBase> TopicsInMessage { get; }

        void Update(UpdateMethod update);
    }

    public interface IRTDRequest : IEquatable<IRTDRequest>
    {
        string RequestType { get; }
        RTDTopicFactory.Direction Direction { get; }
        TrimmedAndUppercasedString ProductCode { get; }
        TrimmedAndUppercasedString ContractCode { get; }
        TrimmedAndUppercasedString DataField { get; }
        IDecimalShiftedDecimal Strike { get; }
        IDecimalShiftedDecimal InboundValue { get; }
        int TopicId{ get; }

        IRTDMessage CreateRtdDataMessage(object value);
        bool IsValidRTDRequest();

        object PreviousSentMessage { get; set; }
    }
}
