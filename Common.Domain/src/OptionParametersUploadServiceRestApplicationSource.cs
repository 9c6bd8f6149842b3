/*
 * Application source whose Value always reports
 * ApplicationSourceType.OptionParametersUploadServiceRest, usable wherever an
 * ApplicationSourceBase is expected.
 */
using System;

namespace Common.Domain
{
    [System.Serializable]
    public class OptionParametersUploadServiceRestApplicationSource :
        ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get
            {
                return ApplicationSourceType.OptionParametersUploadServiceRest;
            }
        }
    }
}
