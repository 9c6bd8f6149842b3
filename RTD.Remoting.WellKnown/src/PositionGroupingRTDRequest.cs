/*
 * Represents a request for a position-grouping data field that carries no product, contract or
 * strike. The constructor checks the data field once against a fixed list after wrapping it in
 * TrimmedAndUppercasedString. It caches the result and logs a warning when the field is invalid,
 * yet the object is still created. ProductCode and ContractCode are empty, Strike is zero, and
 * CreateRtdDataMessage always builds an outbound topic from the topic id, type and field. Equality
 * and hashing depend on the raw data field alone.
 */
using System;
using Common.Logging;
using RTDTopicFactory = RTD.Remoting.WellKnown.RTDTopicFactory;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    class PositionGroupingRTDRequest : IRTDRequest, IEquatable<IRTDRequest>
    {
        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(PositionGroupingRTDRequest));
        private const string itsRequestType = "PositionGrouping";
        /// <summary>
        /// The entries are uppercase because they are compared against the wrapped, uppercased
        /// input.
        /// </summary>
        private static readonly string[] itsValidDataFields = new[] { "GROUPTYPE", "GROUPNAME" };
        private readonly string itsDataField;
        private readonly int itsTopicId;
        private object itsPreviousSentMessage;
        private readonly bool itsIsValidRTDRequest;

        public PositionGroupingRTDRequest(int topicId, string dataField)
        {
            itsTopicId = topicId;
            itsDataField = dataField;
            // Array.IndexOf compares strings ordinally. "GROUPNAME" gives index 1, which is valid,
            // while "OTHER" gives -1, which is invalid and logged, and the caller must check
            // IsValidRTDRequest.
            itsIsValidRTDRequest = Array.IndexOf(itsValidDataFields, new Common.Domain.TrimmedAndUppercasedString(dataField).Value) > -1;
            itsPreviousSentMessage = "";
            if( !itsIsValidRTDRequest ) theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}",dataField,itsRequestType);
        }

        #region IRTDRequest
        public override string ToString()
        {
            return string.Format(
                "RTDRequest TopicID: {0}, RequestType: {1}, DataField {2}, Direction {3}",
                itsTopicId,
                RequestType,
                itsDataField,
                Direction);
        }

        public virtual RTDTopicFactory.Direction Direction
        {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        public virtual Common.Domain.IDecimalShiftedDecimal InboundValue
        {
            get { return Common.Domain.DecimalShiftedNotANumberDecimal.Instance; }
        }

        #region Read Only Property
        public string RequestType
        {
            get { return itsRequestType; }
        }

        public Common.Domain.TrimmedAndUppercasedString ProductCode
        {
            get { return new Common.Domain.TrimmedAndUppercasedString(""); }
        }

        public Common.Domain.TrimmedAndUppercasedString ContractCode
        {
            get { return new Common.Domain.TrimmedAndUppercasedString(""); }
        }

        public Common.Domain.TrimmedAndUppercasedString DataField
        {
            get { return new Common.Domain.TrimmedAndUppercasedString(itsDataField); }
        }

        public Common.Domain.IDecimalShiftedDecimal Strike
        {
            // Reports a zero strike, whereas the two base classes use the not-a-number singleton
            // for a missing strike.
            get { return Common.Domain.DecimalShiftedDecimalFactory.Instance.Create(0); }
        }

        public int TopicId
        {
            get { return itsTopicId; }
        }

        public IRTDMessage CreateRtdDataMessage(object value)
        {
            // Uses the shorter topic constructor without product, contract or strike, and does not
            // consult Direction even though it is virtual.
            var topic = new RTDOutboundTopic(itsTopicId, new[] { "OUT", RequestType, itsDataField }) { Value = value };
            return new SimpleMessage(topic);
        }

        public bool IsValidRTDRequest()
        {
            return itsIsValidRTDRequest;
        }
        #endregion

        public object PreviousSentMessage
        {
            get 
            {
                // A null stored value reads back as an empty string, so callers never see null
                // here, even after setting it to null.
                if (ReferenceEquals(itsPreviousSentMessage, null))
                {
                    return "";
                }
                return itsPreviousSentMessage; 
            }
            set { itsPreviousSentMessage = value; }
        }
        #endregion

        #region Equality
        public bool Equals(PositionGroupingRTDRequest other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Only the raw data field is compared, so requests with different topic ids but the
            // same field text are equal.
            return Equals(itsDataField, other.itsDataField);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((PositionGroupingRTDRequest)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Matches Equals by hashing only the data field, XORed with 397; a null field
                // hashes to 397.
                return 397 ^ (itsDataField != null ? itsDataField.GetHashCode() : 0);
            }
        }

        public static bool operator ==(PositionGroupingRTDRequest left, PositionGroupingRTDRequest right)
        {
            // This is the static object.Equals, which is null-safe and then calls the virtual
            // Equals(object).
            return Equals(left, right);
        }

        public static bool operator !=(PositionGroupingRTDRequest left, PositionGroupingRTDRequest right)
        {
            return !Equals(left, right);
        }

        public bool Equals(IRTDRequest other)
        {
            return Equals((object)other);
        }
        #endregion
    }
}
