/*
 * Application source whose Value is always ApplicationSourceType.TradeUploadService.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class TradeUploadServiceApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        { get { return ApplicationSourceType.TradeUploadService; } }
    }
}
