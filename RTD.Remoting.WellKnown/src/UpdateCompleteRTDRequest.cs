/*
 * A fixed request of type UPDATE_COMPLETE with direction OUT, empty product, contract and field
 * codes, a zero strike and a not-a-number inbound value. It is always valid and, for any value,
 * produces a new UpdateCompleteMessage. Its only state is a topic created in the constructor,
 * which supplies TopicId.
 */
using System;
using Common.Domain;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    internal class UpdateCompleteRTDRequest : IRTDRequest
    {
        private RTDUpdateCompleteTopic itsTopic;

        public UpdateCompleteRTDRequest()
        {
            itsTopic = new RTDUpdateCompleteTopic();
        }

        public override string ToString()
        {
            return String.Format("RTDRequest: UPDATE_COMPLETE");
        }

        #region Implementation of IRTDRequest

        public string RequestType
        {
            get { return "UPDATE_COMPLETE"; }
        }

        public RTDTopicFactory.Direction Direction
        {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        public TrimmedAndUppercasedString ProductCode
        {
            get { return new TrimmedAndUppercasedString(string.Empty); }
        }

        public TrimmedAndUppercasedString ContractCode
        {
            get { return new TrimmedAndUppercasedString(String.Empty); }
        }

        public TrimmedAndUppercasedString DataField
        {
            get { return new TrimmedAndUppercasedString(String.Empty); }
        }

        public IDecimalShiftedDecimal Strike
        {
            get { return DecimalShiftedDecimalFactory.Instance.Create(0); }
        }

        public IDecimalShiftedDecimal InboundValue
        {
            get { return DecimalShiftedNotANumberDecimal.Instance; }
        }

        public int TopicId
        {
            get { return itsTopic.ExcelTopicId; }
        }

        /// <summary>
        /// The value argument is ignored, and each call returns a fresh message.
        /// </summary>
        public IRTDMessage CreateRtdDataMessage(object value)
        {
            return new UpdateCompleteMessage();
        }

        public bool IsValidRTDRequest()
        {
            return true;
        }

        /// <summary>
        /// Always reads as an empty string and discards writes, so no previous message is ever
        /// recorded for this request.
        /// </summary>
        public object PreviousSentMessage
        {
            get { return ""; }
            set { }
        }


        public bool Equals(IRTDRequest other)
        {
            return Equals((object)other);
        }

        /// <summary>
        /// All instances of the same runtime type are equal regardless of their topic. GetHashCode
        /// uses only the type, so equal objects always share a hash.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return GetType().GetHashCode();
        }
        #endregion
    }
}
