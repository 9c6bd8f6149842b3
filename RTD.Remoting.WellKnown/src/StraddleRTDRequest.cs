/*
 * Describes a "Straddles" request keyed by product, contract code and strike. It checks its data
 * field once against seven accepted names, from STRADDLE to EXPIRY.
 */
using System;
using Common.Logging;
using Common.Domain;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class StraddleRTDRequest : RTDRequestWithProductContractStrike {
        public StraddleRTDRequest(
            int topicID,
            string productCode,
            string contractCode,
            decimal strike,
            string dataField)
            : base(topicID, productCode, contractCode, strike, dataField) {
            // A field outside the list is only logged; the request is still built and later
            // answers false from IsValidRTDRequest.
            itsIsValidRTDRequest =
                Array.IndexOf(itsValidDataFields, new TrimmedAndUppercasedString(dataField).Value) > -1;
            if (!itsIsValidRTDRequest)
                theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}", dataField, itsRequestType);
        }

        public override string RequestType {
            get { return itsRequestType; }
        }

        public override bool IsValidRTDRequest() {
            return itsIsValidRTDRequest;
        }

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(StraddleRTDRequest));

        /// <summary>
        /// Split on single spaces yields seven names with no empty entries.
        /// </summary>
        private static readonly string[] itsValidDataFields =
            @"STRADDLE STRIKE ATMVOL VEGA SETTLEMENT DTE EXPIRY".Split(' ');

        private readonly bool itsIsValidRTDRequest;

        private const string itsRequestType = "Straddles";
    }
}
