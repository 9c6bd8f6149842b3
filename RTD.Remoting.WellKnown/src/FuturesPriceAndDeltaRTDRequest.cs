/*
 * An outbound futures request that passes topic id, product, contract and data field to its base
 * class and accepts only the PRICE or DELTA data fields. Validity is decided once in the
 * constructor and kept in a readonly flag, so the builder's later IsValidRTDRequest call only
 * reads that flag.
 */
using System;

using Common.Domain;
using Common.Logging;
using Markets.Domain;

using RTD.Remoting.WellKnown;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    internal class FuturesPriceAndDeltaRTDRequest : RTDRequestWithOnlyProductAndContractCode
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (FuturesPriceAndDeltaRTDRequest));
        private const string itsRequestType = "Fut";
        private readonly static string[] itsValidDataFields = new string[] { "PRICE", "DELTA" };
        private readonly Boolean itsIsValidRTDRequest;

        public FuturesPriceAndDeltaRTDRequest(
            Int32 topicID, String productCode, String contractCode, String dataField) : base(topicID, productCode, contractCode, dataField)
        {
            // The data field goes through TrimmedAndUppercasedString and is looked up by exact
            // string equality in the upper-case list. A miss logs a warning but still builds the
            // object, which the builder then replaces with InvalidDatafieldRtdRequest.
            itsIsValidRTDRequest = Array.IndexOf(itsValidDataFields, new TrimmedAndUppercasedString(dataField).Value) > -1;   
            if (!itsIsValidRTDRequest)
                theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}", dataField, itsRequestType);
        }

        /// <summary>
        /// Method which verifies if the request is valid
        /// </summary>
        /// <returns>Return a boolean stating if the request is valid</returns>
        public override Boolean IsValidRTDRequest()
        {
            return itsIsValidRTDRequest;
        }

        /// <summary>
        /// Returns a string defining what type of request this is.
        /// </summary>
        /// <value>Should be consistent between number and strike requests. Example "Fut"</value>
        public override String RequestType
        {
            get { return itsRequestType; }
        }
    }
}
