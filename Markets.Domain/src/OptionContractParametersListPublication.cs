using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    ///  class OptionContractParametersListPublication provides a mechanism for 
    ///  publication of a list of OptionContractParameters via the framework.
    /// </summary>
    [Serializable]
    public class OptionContractParametersListPublication
    {
        /// <summary>
        /// One logger is shared by all instances; being static, it is not part of the serialized
        /// state.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(OptionContractParametersListPublication));

        private IUID itsID;
        private string itsTrader;
        private IList<IOptionContractParameters> itsOptionContractParametersList;

        /// <summary>
        ///  Publication constructor.
        /// </summary>
        /// <param name="id">UID of publication</param>
        /// <param name="optionContractParametersList">list of OptionContractParameters</param>
        /// <param name="trader">trader name</param>
        public OptionContractParametersListPublication(IUID id, IList<IOptionContractParameters> optionContractParametersList, string trader)
        {
            // The trace check skips building the message when tracing is off.
            if (theLog.IsTraceEnabled) theLog.Trace("OptionContractParametersListPublication constructor called");
            // The caller's list is stored by reference, not copied, so later changes to it show
            // through this publication.
            itsOptionContractParametersList = optionContractParametersList;
            itsTrader = trader;
            // No argument is checked; null id, list or trader are stored and handed back as given.
            itsID = id;
        }
        /// <summary>
        ///  Get the publication ID.
        /// </summary>
        public virtual IUID ID { get { return itsID; } }
        /// <summary>
        ///  Get the trader name.
        /// </summary>
        public virtual string Trader { get {return itsTrader;}}
        /// <summary>
        ///  Get the list of OptionContractParameters.
        /// </summary>
        public virtual IEnumerable<IOptionContractParameters> OptionContractParametersList { get { return itsOptionContractParametersList; } }
    }
}
