/*
 * An outbound option-value request for a product, contract and strike, whose only accepted data
 * field is VOLATILITY; validity is fixed when the object is built.
 */
using System;

using Common.Domain;
using Common.Logging;

using Markets.Domain;

using RTD.Remoting.WellKnown;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    internal class OptionValueRtdRequest : RTDRequestWithProductContractStrike
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (OptionValueRtdRequest));
        private const string itsRequestType = "OptionValue";
        private readonly static string[] itsValidDataFields = new string[] { "VOLATILITY" };
        private readonly Boolean itsIsValidRTDRequest;
        
        public OptionValueRtdRequest(Int32 topicId, String productCode, String contractCode, Decimal strike, String dataField)
            : base(topicId, productCode, contractCode, strike, dataField)
        {
            // Uses the same normalize-and-look-up rule as the futures request, evaluated once
            // here. Any field other than the VOLATILITY entry marks the request invalid and logs a
            // warning.
            itsIsValidRTDRequest = Array.IndexOf(itsValidDataFields, new TrimmedAndUppercasedString(dataField).Value) > -1;   
            if (!itsIsValidRTDRequest)
                 theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}", dataField, itsRequestType);
        }

        public override Boolean IsValidRTDRequest()
        {
            return itsIsValidRTDRequest;
        }

        public override String RequestType
        {
            get { return itsRequestType; }
        }
    }
}
