/*
 * Serves as the base for requests keyed only by product, contract and data field; Strike always
 * reports the not-a-number value. CreateRtdDataMessage reads the virtual Direction and builds an
 * outbound or inbound topic to match. A subclass that overrides Direction to IN therefore produces
 * inbound messages, and any other value makes message creation throw. Equality and hashing use
 * only the three raw strings and leave the topic id out, so two requests for the same product,
 * contract and field under different topic ids compare equal. PreviousSentMessage is the only
 * mutable state and starts as an empty string.
 */
using System;
using Common.Domain;
using RTDTopicFactory = RTD.Remoting.WellKnown.RTDTopicFactory;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    public abstract class RTDRequestWithOnlyProductAndContractCode : IRTDRequest, IEquatable<IRTDRequest>, IEquatable<RTDRequestWithOnlyProductAndContractCode>
    {
        private readonly string itsProductCode;
        private readonly string itsContractCode;
        private readonly string itsDataField;
        private readonly int itsTopicId;
        /// <summary>
        /// Not readonly: callers replace it through PreviousSentMessage after each send.
        /// </summary>
        private object itsPreviousSentMessage;

        public abstract string RequestType { get; }
        public abstract bool IsValidRTDRequest();

        public override string ToString()
        {
            return string.Format("RTDRequest {0}, {1}, {2}, {3}, {4}, {5}",
                itsTopicId,
                Direction,
                RequestType,
                itsDataField,
                itsProductCode,
                itsContractCode);
        }
        /// <summary>
        /// Protected, so only subclasses construct it; no argument is checked, and null strings are
        /// stored as they are and hash as 0.
        /// </summary>
        protected RTDRequestWithOnlyProductAndContractCode(int topicID, string productCode, string contractCode, string dataField)
        {
            itsProductCode = productCode;
            itsContractCode = contractCode;
            itsDataField = dataField;
            itsTopicId = topicID;
            itsPreviousSentMessage = "";
        }

        #region IRTDRequest

        /// <summary>
        /// Overriding this to IN switches CreateRtdDataMessage to the inbound branch.
        /// </summary>
        public virtual RTDTopicFactory.Direction Direction
        {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        public virtual IDecimalShiftedDecimal InboundValue
        {
            get { return DecimalShiftedNotANumberDecimal.Instance; }
        }

        public object PreviousSentMessage
        {
            get { return itsPreviousSentMessage; }
            set { itsPreviousSentMessage = value; }
        }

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

        /// <summary>
        /// This request kind has no strike, so it always returns the not-a-number singleton and
        /// never a number.
        /// </summary>
        public IDecimalShiftedDecimal Strike
        {
            get { return DecimalShiftedNotANumberDecimal.Instance; }
        }

        public IRTDMessage CreateRtdDataMessage(object value)
        {
            // Direction is read through the virtual property, so a subclass override decides which
            // topic type is built.
            switch (Direction)
            {
                case RTDTopicFactory.Direction.OUT:
                    {
                        RTDOutboundTopic topic = new RTDOutboundTopic(itsTopicId, new[] { "OUT", RequestType, itsProductCode, itsContractCode, itsDataField })
                                                        {
                                                            Value = value
                                                        };
                        return new SimpleMessage(topic);
                    }
                // Builds the same fields as the outbound branch and differs only in the topic
                // class and the "IN" tag.
                case RTDTopicFactory.Direction.IN:
                    {
                        RTDInboundTopic topic = new RTDInboundTopic(itsTopicId, new[] { "IN", RequestType, itsProductCode, itsContractCode, itsDataField })
                                                     {
                                                         Value = value
                                                     };
                        return new SimpleMessage(topic);
                    }
                // Reached only when Direction returns a value other than OUT or IN; the message
                // embeds ToString, which reads Direction again.
                default:
                    throw new ArgumentException(string.Format("Invalid Topic Direction {0} for RTDRequest {1}",Direction,this));
            }
        }

        public int TopicId
        {
            get
            {
                return itsTopicId;
            }
        }
        #endregion

        #region Equality
        public bool Equals(RTDRequestWithOnlyProductAndContractCode other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // The static object.Equals is null-safe and compares strings by value, ordinally and
            // case-sensitively; the topic id is deliberately not part of this comparison.
            return Equals(itsProductCode, other.itsProductCode) && Equals(itsContractCode, other.itsContractCode) && Equals(itsDataField, other.itsDataField);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            // The exact type check runs first, so this cast cannot fail.
            return Equals((RTDRequestWithOnlyProductAndContractCode)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Uses the same three fields as Equals, which keeps equal requests hashing alike.
                // For example, a null product gives 0, then 0 * 397 ^ contractHash, then that
                // result * 397 ^ dataFieldHash.
                int hashCode = (itsProductCode != null ? itsProductCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (itsContractCode != null ? itsContractCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (itsDataField != null ? itsDataField.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(RTDRequestWithOnlyProductAndContractCode left, RTDRequestWithOnlyProductAndContractCode right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(RTDRequestWithOnlyProductAndContractCode left, RTDRequestWithOnlyProductAndContractCode right)
        {
            return !Equals(left, right);
        }

        public bool Equals(IRTDRequest other)
        {
            // Routes through Equals(object) so the exact runtime type check also applies to
            // interface callers.
            return Equals((object)other);
        }
        #endregion
    }
}
