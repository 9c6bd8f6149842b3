/*
 * Holds the authentication credentials and the status report service location together as one
 * serializable IWTMInfo value.
 */
using System;

using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    public class WTMInfo : IWTMInfo
    {
        /// <summary>
        /// The logger is static, so it is not part of the serialized state.
        /// </summary>
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(WTMInfo));
        private IAuthenticationCredentials itsCredentials;
        private string itsStatusReportServiceLocation;

        /// <summary>
        /// Rejects null credentials and a null or empty location, and writes the trace entry only
        /// when trace logging is enabled.
        /// </summary>
        public WTMInfo(IAuthenticationCredentials credentials, String statusReportServiceLocation)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[WTMInfo] called");
            if (object.ReferenceEquals(credentials, null)) throw new ArgumentNullException("credentials");
            if (String.IsNullOrEmpty(statusReportServiceLocation)) throw new ArgumentException("statusReportServiceLocation cannot be null or empty");

            itsCredentials = credentials;
            itsStatusReportServiceLocation = statusReportServiceLocation;
        }

        #region IWTMInfo Members

        /// <summary>
        /// The setters assign directly without the constructor's checks, so a null value can be
        /// stored after construction.
        /// </summary>
        public IAuthenticationCredentials Credentials
        {
            get { return itsCredentials; }
            set { itsCredentials = value; }
        }

        public string SRSLocation
        {
            get { return itsStatusReportServiceLocation; }
            set { itsStatusReportServiceLocation = value; }
        }

        #endregion
    }
}
