/*
 * Reads a key/value map once from a repository stream when constructed, and answers GUID and
 * version lookups for an application source. Each public lookup turns the source into a
 * case-insensitive, trimmed key with GetKey and hands it to the protected overload of the same
 * name. A missing entry, or one that NullString.IsNull reports as null, gives an empty GuidUID or
 * SimpleVersion.MinVersion. The map is filled only in the constructor, so later repository changes
 * are not seen.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ApplicationInformation : IApplicationInformation
    {
        #region Fields
        private ConfigurationDictionary itsInformation;

        private static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationInformation));
        #endregion

        #region Constructors
        public ApplicationInformation(IApplicationInformationRepository repository)
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[ApplicationInformation] called");
            // The stream is disposed as soon as this using block ends, so the dictionary has to
            // read all it needs from stream.Source inside its constructor.
            using (var stream = repository.GetStream())
                itsInformation =new ConfigurationDictionary(stream.Source);
        } 
        #endregion

        #region Methods
        #region Public
        public virtual GuidUID GetGuid(IApplicationSource component)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetGuid] called");
            CaseInsensitiveTrimmedString aiGuidKey = GetKey(component);
            return GetGuid(aiGuidKey);
        }

        public virtual IVersion GetVersion(IApplicationSource component)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetVersion] called");
            CaseInsensitiveTrimmedString aiVersionKey = GetKey(component);
            return GetVersion(aiVersionKey);
        } 
        #endregion

        #region Protected
        protected virtual GuidUID GetGuid(CaseInsensitiveTrimmedString key)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetGuid] called");
            if(!itsInformation.ContainsKey(key)
                ||NullString.IsNull(itsInformation[key]))
                return new GuidUID();
            // Only missing or null entries fall back; a present value that is not in a GUID format
            // makes the Guid constructor throw FormatException.
            return new GuidUID(new Guid(itsInformation[key].ToString()));
        }

        protected virtual CaseInsensitiveTrimmedString GetKey(IApplicationSource component)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetKey] called");
            // The key is the source's Value as text, and a null component throws
            // NullReferenceException here.
            return new CaseInsensitiveTrimmedString(component.Value.ToString());
        }

        protected virtual IVersion GetVersion(CaseInsensitiveTrimmedString component)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetVersionInformation(CaseInsensitiveTrimmedString component)] called");
            if (!itsInformation.ContainsKey(component) ||
                NullString.IsNull(itsInformation[component]))
                return SimpleVersion.MinVersion;
            // A present value goes to SimpleVersion as it is, so the parsing rules are
            // SimpleVersion's.
            return new SimpleVersion(itsInformation[component]);
        } 
        #endregion
        #endregion
    }
}
