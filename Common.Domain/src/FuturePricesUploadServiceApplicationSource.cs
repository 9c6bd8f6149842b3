/*
 * Application source whose Value always reports ApplicationSourceType.FuturePricesUploadService,
 * usable wherever an ApplicationSourceBase is expected.
 */
using System;

namespace Common.Domain
{
    [System.Serializable]
    public class FuturePricesUploadServiceApplicationSource :
        ApplicationSourceBase
    {
        #region ApplicationSourceBase Members

        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.FuturePricesUploadService; }
        }

        #endregion
    }
}
