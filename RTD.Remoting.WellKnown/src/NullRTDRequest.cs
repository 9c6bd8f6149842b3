/*
 * Supplies one shared placeholder request that always reports itself invalid and returns fixed
 * values: an outbound direction, a not-a-number inbound value, empty product and contract codes, a
 * zero strike and a topic id of -1. Every message it produces, including the previously sent one,
 * is a new NullRTDMessage. Equality treats all instances of this exact type as equal.
 */
using System;
using Common.Domain;

namespace RTD.Remoting.WellKnown {
    /// <summary>
    /// If a valid <see cref="RTDRequest" /> cannot be otherwise constructed, the 
    /// <see cref="NullRTDRequest" /> will be substituted in its place.  This is 
    /// guaranteed to not throw any exceptions, though in fact this is a source of
    /// bugs.  But it can never crash the entire RTD server.
    /// </summary>
    [Serializable]
    public class NullRTDRequest : IRTDRequest, IEquatable<IRTDRequest> {
        /// <summary>
        /// Built once when the type loads; Instance() hands back this same object to every caller.
        /// </summary>
        private static readonly NullRTDRequest theInstance = new NullRTDRequest();

        public static NullRTDRequest Instance() {
            return theInstance;
        }

        public override string ToString() {
            return "RTDRequest: " + RequestType;
        }

        public virtual RTDTopicFactory.Direction Direction {
            get { return RTDTopicFactory.Direction.OUT; }
        }

        public IDecimalShiftedDecimal InboundValue {
            get { return DecimalShiftedNotANumberDecimal.Instance; }
        }

        public string RequestType {
            get { return "NullRequest"; }
        }

        public TrimmedAndUppercasedString ProductCode {
            get { return new TrimmedAndUppercasedString(""); }
        }

        public TrimmedAndUppercasedString ContractCode {
            get { return new TrimmedAndUppercasedString(""); }
        }

        public TrimmedAndUppercasedString DataField {
            get { return new TrimmedAndUppercasedString("Null"); }
        }

        public IDecimalShiftedDecimal Strike {
            get { return DecimalShiftedDecimalFactory.Instance.Create(0); }
        }

        public IRTDMessage CreateRtdDataMessage(Object value) {
            return new NullRTDMessage();
        }

        public bool IsValidRTDRequest() {
            return false;
        }

        /// <summary>
        /// Each read builds a fresh message and writes are dropped, so nothing is kept between
        /// sends.
        /// </summary>
        public Object PreviousSentMessage {
            get { return this.CreateRtdDataMessage(null); }
            set { }
        }

        public int TopicId {
            get { return -1; }
        }

        protected bool Equals(NullRTDRequest other) {
            return true;
        }

        /// <summary>
        /// The exact GetType match makes a subclass instance unequal to this one; past that check
        /// the protected overload always returns true.
        /// </summary>
        public override bool Equals(object obj) {
            if(ReferenceEquals(null, obj)) return false;
            if(ReferenceEquals(this, obj)) return true;
            if(obj.GetType() != this.GetType()) return false;
            return Equals((NullRTDRequest)obj);
        }

        /// <summary>
        /// A constant hash agrees with Equals, under which every instance of this type is equal.
        /// </summary>
        public override int GetHashCode() {
            return 0;
        }

        /// <summary>
        /// Static object.Equals answers for nulls on either side before it calls the override.
        /// </summary>
        public static bool operator ==(NullRTDRequest left, NullRTDRequest right) {
            return Equals(left, right);
        }

        public static bool operator !=(NullRTDRequest left, NullRTDRequest right) {
            return !Equals(left, right);
        }

        /// <summary>
        /// Casting to object sends any IRTDRequest through the override, so only this exact type
        /// compares equal.
        /// </summary>
        public bool Equals(IRTDRequest other) {
            return this.Equals((object)other);
        }
    }
}
