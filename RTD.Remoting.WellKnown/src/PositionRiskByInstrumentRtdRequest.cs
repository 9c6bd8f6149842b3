/*
 * Describes an "OptRisk" request keyed by product and contract code. It decides at construction
 * whether its data field is one of VEGA, WTVEGA, OEV or THETA.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class PositionRiskByInstrumentRtdRequest : RTDRequestWithOnlyProductAndContractCode {
        public PositionRiskByInstrumentRtdRequest(
            int topicId,
            string productCode,
            string contractCode,
            string dataField) : base(topicId, productCode, contractCode, dataField) {
            // The lookup is an exact match on the normalised field. A miss logs a warning but
            // still builds the request, which then answers false from IsValidRTDRequest.
            itsIsValidRTDRequest =
                Array.IndexOf(itsValidDataFields, new TrimmedAndUppercasedString(dataField).Value) > -1;
            if (!itsIsValidRTDRequest)
                theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}", dataField, itsRequestType);
        }


        public override bool IsValidRTDRequest() {
            return itsIsValidRTDRequest;
        }

        public override string RequestType {
            get { return itsRequestType; }
        }

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(PositionRiskByInstrumentRtdRequest));

        private static readonly string[] itsValidDataFields = "VEGA WTVEGA OEV THETA".Split(' ');

        private readonly bool itsIsValidRTDRequest;

        private const string itsRequestType = "OptRisk";
    }
}
