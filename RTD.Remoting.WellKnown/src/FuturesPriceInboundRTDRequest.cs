/*
 * Describes a "Fut" request keyed by product and contract code that carries an inbound
 * decimal-shifted value and reports direction IN. The data field is checked once, at construction,
 * against PRICE and FUTADJ.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class FuturesPriceInboundRTDRequest : RTDRequestWithOnlyProductAndContractCode {
        public FuturesPriceInboundRTDRequest(
            int topicID,
            string productCode,
            string contractCode,
            string dataField,
            Common.Domain.IDecimalShiftedDecimal value): base(topicID, productCode, contractCode, dataField) {
            // An unknown data field is only logged. The request is still built, keeps its value
            // and answers false from IsValidRTDRequest.
            itsIsValidRTDRequest =
                Array.IndexOf(itsValidDataFields, new TrimmedAndUppercasedString(dataField).Value) > -1;
            if (!itsIsValidRTDRequest)
                theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}", dataField, itsRequestType);
            // The value is stored as given, without a null check, and InboundValue returns it
            // unchanged.
            itsValue = value;
        }

        public override string ToString() {
            // Appends the inbound value to the base text, giving "base: value".
            return string.Format("{0}: {1}",
                base.ToString(),
                InboundValue);
        }

        public override RTDTopicFactory.Direction Direction {
            get { return RTDTopicFactory.Direction.IN; }
        }

        public override IDecimalShiftedDecimal InboundValue {
            get { return itsValue; }
        }

        public override string RequestType {
            get { return itsRequestType; }
        }

        public override bool IsValidRTDRequest() {
            return itsIsValidRTDRequest;
        }

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(FuturesPriceInboundRTDRequest));

        private static readonly string[] itsValidDataFields = "PRICE FUTADJ".Split(' ');

        private readonly bool itsIsValidRTDRequest;
        private Common.Domain.IDecimalShiftedDecimal itsValue;

        private const string itsRequestType = "Fut";
    }
}
