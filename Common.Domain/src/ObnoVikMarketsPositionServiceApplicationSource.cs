using System;

namespace Common.Domain
{
    [Serializable]
    public class ObnoVikMarketsPositionServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get
            {
                // Value is ObnoVikMarketsPositionService, which ApplicationSourceTypeFactory has
                // no case for, so it maps that value to an unknown source.
                return ApplicationSourceType.ObnoVikMarketsPositionService;
            }
        }
    }
}
