/*
 * Request of type OptionParameters that accepts only a fixed set of data field names. Validity is
 * decided once in the constructor and cached, so IsValidRTDRequest is a plain read. An unknown
 * field is logged as a warning, but the object is still built, so callers must check
 * IsValidRTDRequest before relying on it. Product, contract and topic handling come from the base
 * class.
 */
using System;
using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    internal class OptionParameterRTDRequest : RTDRequestWithOnlyProductAndContractCode
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(OptionParameterRTDRequest));
        private const string itsRequestType = "OptionParameters";

        /// <summary>
        /// The 17 accepted names, all upper case. Array.IndexOf compares strings exactly and
        /// case-sensitively, so entries must be spelled exactly as TrimmedAndUppercasedString.Value
        /// yields them.
        /// </summary>
        private readonly static string[] itsValidDataFields = new[]{"VOLATILITY",
                                                             "ATMVOL",
                                                             "PIVOT",
                                                             "UNDERLYINGPRICE",
                                                             "PARAMA",
                                                             "PARAMB",
                                                             "PARAMC",
                                                             "PARAMD",
                                                             "PARAME",
                                                             "PARAMF",
                                                             "PARAMG",
                                                             "PARAMH",
                                                             "INTERESTRATE",
                                                             "DIVIDENDYIELD",
                                                             "VOLSLOPE",
                                                             "SKEWSLOPE",
                                                             "VOLOFFSET"};

        private readonly bool itsIsValidRTDRequest;

        public OptionParameterRTDRequest(int topicID,  string productCode, string contractCode, string dataField) :
            base(topicID, productCode, contractCode, dataField)
        {
            // IndexOf returns -1 when no entry equals the wrapped field's Value. For example, a
            // Value of ATMVOL gives index 1 and is valid, while VOL gives -1 and is invalid. The
            // warning logs the raw dataField, not the wrapped one.
            itsIsValidRTDRequest = Array.IndexOf(itsValidDataFields, new TrimmedAndUppercasedString(dataField).Value) > -1;
            if (!itsIsValidRTDRequest) theLog.WarnFormat("Invalid Datafield {0} provided for RequestType {1}", dataField, itsRequestType);
        }

        public override bool IsValidRTDRequest()
        {
            return itsIsValidRTDRequest;
        }

        public override string RequestType
        {
            get { return itsRequestType; }
        }
    }
}
