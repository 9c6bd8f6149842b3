/*
 * Application source whose Value always reports ApplicationSourceType.DatabaseDirectInsert.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class DirectDatabaseApplicationSource :
        ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.DatabaseDirectInsert; }
        }
    }
}
