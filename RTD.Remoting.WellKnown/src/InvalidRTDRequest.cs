/*
 * Parses a topic once in the constructor through RTDRequestBuilder and keeps the raw fields plus
 * the topic itself. The getters wrap those fields on each read. The data-message method rebuilds
 * the topic array from the stored topic. Equality and hashing use the same five fields, and the ==
 * and != operators route into that comparison.
 */
using System;
using Common.Domain;
using RTD.Remoting.WellKnown;

namespace RTD.Remoting.WellKnown
{
    /// <summary>
    /// Every field, including the stored topic, is part of the serialized form.
    /// </summary>
    [Serializable]
    internal class InvalidRTDRequest : IRTDRequest, IEquatable<IRTDRequest>
    {
        private readonly string itsRequestType;
        private readonly string itsProductCode;
        private readonly string itsContractCode;
        private readonly string itsDataField;
        private readonly decimal itsStrike;
        private readonly int itsTopicId;
        private readonly RTDTopicBase itsTopic;
        /// <summary>
        /// This is the only field that is not readonly, and the PreviousSentMessage setter replaces
        /// it.
        /// </summary>
        private Object itsPreviousSentMessage;

        public override string ToString()
        {
            return String.Format("InvalidRTDRequest TopicID: {0}, RequestType: {1}, Product:{2}, Contract: {3}, Strike {4}, DataField {5}, Direction {6}", itsTopicId, itsRequestType, itsProductCode, itsContractCode, itsStrike, itsDataField, Direction);
        }

        public InvalidRTDRequest(RTDTopicBase topic)
        {
            // The topic is kept because Direction and CreateRtdDataMessage read it later.
            itsTopic = topic;
            itsTopicId = topic.ExcelTopicId;
            var topicArray = RTDRequestBuilder.TopicArray(topic);
            itsRequestType = RTDRequestBuilder.RequestType(topicArray);
            itsProductCode = RTDRequestBuilder.ProductCode(topicArray);
            itsContractCode = RTDRequestBuilder.ContractCode(topicArray);
            itsDataField = RTDRequestBuilder.OutboundTopicDataField(topicArray);
            itsStrike = RTDRequestBuilder.Strike(topicArray);
            itsPreviousSentMessage = "";
        }

        public virtual RTDTopicFactory.Direction Direction
        {
            get { return itsTopic.Direction; }
        }

        public IDecimalShiftedDecimal InboundValue
        {
            // This always returns the shared not-a-number instance, because an invalid request
            // carries no inbound value.
            get { return DecimalShiftedNotANumberDecimal.Instance; }
        }

        public string RequestType
        {
            get { return itsRequestType; }
        }

        /// <summary>
        /// Each read builds a new wrapper from the stored string, and the field itself stays as
        /// parsed.
        /// </summary>
        public TrimmedAndUppercasedString ProductCode
        {
            get { return new TrimmedAndUppercasedString(itsProductCode); }
        }

        public TrimmedAndUppercasedString ContractCode
        {
            get { return new TrimmedAndUppercasedString(itsContractCode); }
        }

        public TrimmedAndUppercasedString DataField
        {
            get { return new TrimmedAndUppercasedString(itsDataField); }
        }

        public IDecimalShiftedDecimal Strike
        {
            get { return DecimalShiftedDecimalFactory.Instance.Create(itsStrike); }
        }

        public int TopicId
        {
            get { return itsTopicId; }
        }

        public virtual IRTDMessage CreateRtdDataMessage(object value)
        {
            // The topic array comes from the stored topic rather than from the parsed fields. The
            // value is always "#INVALID".
            RTDOutboundTopic topic = new RTDOutboundTopic(itsTopicId, RTDRequestBuilder.TopicArray(itsTopic)) { Value = "#INVALID" };
            return new SimpleMessage(topic);
        }

        public bool IsValidRTDRequest()
        {
            return false;
        }


        public object PreviousSentMessage
        {
            get { return itsPreviousSentMessage; }
            set { itsPreviousSentMessage = value; }
        }





        public bool Equals(InvalidRTDRequest other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // RequestType and the topic reference are not compared, so requests that differ only
            // in request type are equal.
            return string.Equals(itsProductCode, other.itsProductCode) && string.Equals(itsContractCode, other.itsContractCode) && string.Equals(itsDataField, other.itsDataField) && itsStrike == other.itsStrike && itsTopicId == other.itsTopicId;
        }

        public bool Equals(IRTDRequest other)
        {
            // This goes through Equals(object), which needs the exact runtime type, so any other
            // IRTDRequest implementation or any subclass compares unequal.
            return Equals(other as object);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((InvalidRTDRequest) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Each step multiplies by 397 and XORs in the next field, and a null string counts
                // as 0. Unchecked lets the multiplication wrap instead of throwing.
                int hashCode = (itsProductCode != null ? itsProductCode.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (itsContractCode != null ? itsContractCode.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (itsDataField != null ? itsDataField.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ itsStrike.GetHashCode();
                hashCode = (hashCode*397) ^ itsTopicId;
                return hashCode;
            }
        }

        public static bool operator ==(InvalidRTDRequest left, InvalidRTDRequest right)
        {
            // object.Equals treats two nulls as equal and one null as unequal. Otherwise the
            // virtual Equals(object) decides.
            return object.Equals(left, right);
        }

        public static bool operator !=(InvalidRTDRequest left, InvalidRTDRequest right)
        {
            return !object.Equals(left, right);
        }

    }
}
