/*
 * Represents the Globex order fill service as an application source, with Value fixed to
 * GlobexOrderFillService.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class GlobexOrderFillServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get
            {
                return ApplicationSourceType.GlobexOrderFillService;
            }
        }
    }
}
