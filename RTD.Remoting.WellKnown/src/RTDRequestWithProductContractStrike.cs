/*
 * Defines the shared base for requests keyed by topic id, product, contract, strike and data
 * field; subclasses supply only the request type and the validity check. The constructor stores
 * the raw strings and strike unchanged, and the getters build normalised wrappers from them on
 * every read. CreateRtdDataMessage always builds an outbound topic with the "OUT" tag, whatever
 * Direction returns. PreviousSentMessage is the only mutable state: it starts as an empty string
 * and is read and replaced by callers. Equality and hashing use the raw stored values of all five
 * keys and require the same runtime type.
 */
using System;
using System.Globalization;
using Common.Domain;

using Markets.Domain;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    public abstract class RTDRequestWithProductContractStrike : IRTDRequest, IEquatable<IRTDRequest>, IEquatable<RTDRequestWithProductContractStrike>
    {
        private readonly string itsProductCode;
        private readonly string itsContractCode;
        private readonly string itsDataField;
        private readonly decimal itsStrike;
        private readonly int itsTopicId;
        /// <summary>
        /// Not readonly, unlike the key fields: it holds whatever callers last stored through
        /// PreviousSentMessage.
        /// </summary>
        private object itsPreviousSentMessage;

        public abstract string RequestType { get; }
        public abstract bool IsValidRTDRequest();

        /// <summary>
        /// Strike is printed through the converted Strike property, while the other values are
        /// printed as the raw stored fields.
        /// </summary>
        public override string ToString()
        {
            return string.Format("RTDRequest {0}, {1}, {2}, {3}, {4}, {5}, {6}",
                itsTopicId,
                Direction,
                RequestType,
                itsDataField,
                itsProductCode,
                itsContractCode,
                Strike);
        }
        public RTDRequestWithProductContractStrike(int topicID, string productCode, string contractCode, decimal strike, string dataField)
        {
            itsProductCode = productCode;
            itsContractCode = contractCode;
            itsDataField = dataField;
            itsTopicId = topicID;
            itsStrike = strike;
            // Starts as an empty string rather than null, so a reader sees a non-null value before
            // anything has been sent.
            itsPreviousSentMessage = "";
        }

        #region IRTDRequest
        public object PreviousSentMessage
        {
            get
            {
                return itsPreviousSentMessage;
            }
            set
            {
                itsPreviousSentMessage = value;
            }
        }

        /// <summary>
        /// The base reports the not-a-number singleton; only a subclass override yields a real
        /// inbound value.
        /// </summary>
        public virtual IDecimalShiftedDecimal InboundValue
        {
            get
            {
                return DecimalShiftedNotANumberDecimal.Instance;
            }
        }

        public virtual RTDTopicFactory.Direction Direction
        {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        /// <summary>
        /// A new wrapper is built from the raw field on each read; the stored field keeps its
        /// original text.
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

        public IRTDMessage CreateRtdDataMessage(object value)
        {
            // The strike is formatted with the current thread culture, so 12.5 becomes "12,5"
            // under a culture that uses a comma as its decimal separator.
            RTDTopicBase topic = new RTDOutboundTopic(TopicId, new[] { "OUT", RequestType, itsProductCode, itsContractCode, itsStrike.ToString(CultureInfo.CurrentCulture), itsDataField }) { Value = value };
            return new SimpleMessage(topic);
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
        public bool Equals(RTDRequestWithProductContractStrike other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Compares the raw strings, not the normalised wrappers, so "abc" and "ABC " are
            // unequal even though both can normalise to the same code; decimal == treats 1.0 and
            // 1.00 as equal.
            return string.Equals(itsProductCode, other.itsProductCode) && string.Equals(itsContractCode, other.itsContractCode) && string.Equals(itsDataField, other.itsDataField) && itsStrike == other.itsStrike && itsTopicId == other.itsTopicId;
        }

        public bool Equals(IRTDRequest other)
        {
            // Goes through Equals(object) so that the runtime type check applies to interface
            // callers too.
            return Equals((object)other);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requires an exact runtime type match, so two different subclasses with identical
            // keys are unequal, and equality stays symmetric.
            if (obj.GetType() != GetType()) return false;
            return Equals((RTDRequestWithProductContractStrike)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the same five keys that Equals compares, so equal requests get equal
                // hashes; unchecked lets the multiply by 397 wrap on overflow, and a null string
                // adds 0.
                int hashCode = (itsProductCode != null ? itsProductCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (itsContractCode != null ? itsContractCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (itsDataField != null ? itsDataField.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ itsStrike.GetHashCode();
                hashCode = (hashCode * 397) ^ itsTopicId;
                return hashCode;
            }
        }

        public static bool operator ==(RTDRequestWithProductContractStrike left, RTDRequestWithProductContractStrike right)
        {
            // This resolves to the static object.Equals, which handles null on either side before
            // calling the virtual Equals(object).
            return Equals(left, right);
        }

        public static bool operator !=(RTDRequestWithProductContractStrike left, RTDRequestWithProductContractStrike right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
