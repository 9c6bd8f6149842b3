/*
 * Picks a ServiceAccessValidator for an id from configuration settings. Retrieve reads the id's
 * own setting through ConfigurationSettingsFactory.Instance. If that setting has a value, each
 * call builds a new validator from it. Otherwise Retrieve returns a default validator that this
 * instance creates once and reuses. The default's time limit comes from the setting named by the
 * key given to the constructor, and it is parsed only once. Both paths pass the same ITimeHelper.
 */
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [System.Serializable]
    public class ConfigurationSettingsServiceAccessValidatorRetriever : IServiceAccessValidatorRetriever
    {
        #region Fields
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(ConfigurationSettingsServiceAccessValidatorRetriever));

        private StringUID itsDefaultServiceAccessLimitInSecondsKey;
        /// <summary>
        /// Null until ServiceAccessTimeLimit first reads it; after that the parsed limit is reused,
        /// so later changes to the default setting are not seen.
        /// </summary>
        private ZeroOrGreaterInteger itsServiceAccessTimeLimit = null;
        /// <summary>
        /// Created on first need and shared by every Retrieve call that finds no setting for its
        /// id.
        /// </summary>
        private ServiceAccessValidator itsServiceAccessValidator;
        private ITimeHelper itsTimeHelper;
        #endregion

        #region Constructors
        public ConfigurationSettingsServiceAccessValidatorRetriever(StringUID defaultServiceAccessLimitInSecondsKey, ITimeHelper timeHelper)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationSettingsServiceAccessValidatorRetriever] called");
            if (ReferenceEquals(defaultServiceAccessLimitInSecondsKey, null)) throw new System.ArgumentNullException("defaultServiceAccessLimitInSecondsKey");
            if (ReferenceEquals(timeHelper, null)) throw new System.ArgumentNullException("timeHelper");
            itsDefaultServiceAccessLimitInSecondsKey = defaultServiceAccessLimitInSecondsKey;
            itsTimeHelper = timeHelper;
        }
        #endregion

        #region Methods

        #region Public
        public virtual ServiceAccessValidator Retrieve(IUID id)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ConfigurationSettingsServiceAccessValidatorRetriever.Retrieve] called");
            // Example: if the id's setting is "30", a new validator with a limit of 30 comes back.
            // If the setting is missing or empty, the cached default is returned. A null id throws
            // NullReferenceException inside DoesKeyExistInConfigurationFile.
            return DoesKeyExistInConfigurationFile(id) ? GenerateServiceAccessValidatorByReadingKeysFromConfigFile(id) : ServiceAccessValidator;
        }
        #endregion

        #region Protected
        protected virtual StringUID DefaultServiceAccessLimitInSecondsKey
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[DefaultServiceAccessLimitInSecondsKey] called");
                return itsDefaultServiceAccessLimitInSecondsKey;
            }
        }
        protected virtual ZeroOrGreaterInteger ServiceAccessTimeLimit
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ServiceAccessTimeLimit] called");
                // If the default setting is empty or not an integer, int.Parse throws before
                // anything is stored, so the next access tries to read it again.
                if (ReferenceEquals(itsServiceAccessTimeLimit, null))
                    itsServiceAccessTimeLimit =
                        new ZeroOrGreaterInteger(
                            int.Parse(
                                ConfigurationSettingsFactory.Instance.Get(
                                    DefaultServiceAccessLimitInSecondsKey.Value.ToString())));
                return itsServiceAccessTimeLimit;
            }
        }
        protected virtual ServiceAccessValidator ServiceAccessValidator
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ServiceAccessValidator] called");
                // The first call here also triggers the first read of the default time limit.
                if (ReferenceEquals(itsServiceAccessValidator, null))
                    itsServiceAccessValidator = new ServiceAccessValidator(ServiceAccessTimeLimit, itsTimeHelper);
                return itsServiceAccessValidator;
            }
        }
        
        protected virtual bool DoesKeyExistInConfigurationFile(IUID id)
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[DoesKeyExistInConfigurationFile] called");
            // Only a null or empty value counts as absent. Whitespace or non-numeric text counts
            // as present and reaches int.Parse in
            // GenerateServiceAccessValidatorByReadingKeysFromConfigFile.
            if (string.IsNullOrEmpty(ConfigurationSettingsFactory.Instance.Get(id.Value.ToString()))) return false;
            return true;
        }
        protected virtual ServiceAccessValidator GenerateServiceAccessValidatorByReadingKeysFromConfigFile(IUID id)
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[GenerateServiceAccessValidatorByReadingKeysFromConfigFile] called");
            // The setting is read again here with a second Get call, apart from the one made by
            // the existence check. The explicit cast relies on a conversion from int that
            // ZeroOrGreaterInteger defines.
            return new ServiceAccessValidator((ZeroOrGreaterInteger)int.Parse(ConfigurationSettingsFactory.Instance.Get(id.Value.ToString())), itsTimeHelper);
        }
        #endregion
        #endregion
    }
}
