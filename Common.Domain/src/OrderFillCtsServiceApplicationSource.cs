/*
 * Application source whose Value always reports ApplicationSourceType.OrderFillCTSService.
 */
using System;

namespace Common.Domain
{
    [System.Serializable]
    public class OrderFillCtsServiceApplicationSource :
        ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.OrderFillCTSService; }
        }
    }
}
