using System;

namespace Common.Domain
{
    /// <summary>
    /// Tags data as coming from the ObnoVikMarkets user service.
    /// </summary>
    [Serializable]
    public class ObnoVikMarketsUserServiceApplicationSource :
        ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.ObnoVikMarketsUserService; }
        }
    }
}
