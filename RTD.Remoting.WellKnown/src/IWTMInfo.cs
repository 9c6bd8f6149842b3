using Common.Domain;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    /// <summary>
    /// Abstraction for SRS Location and Credentials
    /// </summary>
    public interface IWTMInfo
    {
        /// <summary>
        /// Credentials and location used to reach the SRS service.
        /// </summary>
        IAuthenticationCredentials Credentials { get; }
        string SRSLocation { get; }
    }
}
