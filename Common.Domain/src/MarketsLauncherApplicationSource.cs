/*
 * Represents the markets launcher as an application source. Besides fixing Value, it overrides
 * ToString to give a readable display name.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class MarketsLauncherApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get
            {
                return ApplicationSourceType.MarketsLauncherApplication;
            }
        }


        public override string ToString()
        {
            return "Markets Launcher Application";
        }
    }
}
