/*
 * Represents the CQG order fill service as an application source, with Value fixed to
 * OrderFillCQGService.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class OrderFillCQGServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get
            {
                return ApplicationSourceType.OrderFillCQGService;
            }
        }
    }
}
