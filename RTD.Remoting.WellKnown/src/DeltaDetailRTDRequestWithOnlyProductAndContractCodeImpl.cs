/*
 * Describes a "DeltaDetail" request keyed by product and contract code. It decides once, at
 * construction, whether its data field is one of the six accepted names.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class DeltaDetailRTDRequestWithOnlyProductAndContractCodeImpl : RTDRequestWithOnlyProductAndContractCode {
        public DeltaDetailRTDRequestWithOnlyProductAndContractCodeImpl(
            int topicId,
            string productCode,
            string contractCode,
            string dataField) : base(topicId, productCode, contractCode, dataField) {
            // The data field is normalised through TrimmedAndUppercasedString and looked up by
            // exact string match in the list below. An unknown field only logs a warning, so the
            // object is still built and reports itself invalid.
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

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(DeltaDetailRTDRequestWithOnlyProductAndContractCodeImpl));

        /// <summary>
        /// Split on single spaces yields the six names with no empty entries; IsValidRTDRequest
        /// depends on this list.
        /// </summary>
        private static readonly string[] itsValidDataFields = "DELTA WEIGHTEDDELTA GAMMA WEIGHTEDGAMMA UPNET DOWNNET".Split(' ');

        private readonly bool itsIsValidRTDRequest;

        private const string itsRequestType = "DeltaDetail";
    }
}
