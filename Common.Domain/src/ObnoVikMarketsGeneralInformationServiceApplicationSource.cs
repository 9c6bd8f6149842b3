/*
 * Serializable application source marker whose Value getter returns the general information
 * service member of ApplicationSourceType and holds no other state.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
    [Serializable]
    public class ObnoVikMarketsGeneralInformationServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        { get { return ApplicationSourceType.ObnoVikMarketsGeneralInformationService; } }
    }
}
