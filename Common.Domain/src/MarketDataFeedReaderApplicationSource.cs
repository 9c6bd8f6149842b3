/*
 * Identifies the market data feed reader as an application source, giving that enum member both as
 * its Value and as its text.
 */
using System;
namespace Common.Domain
{
    [Serializable]
    public class MarketDataFeedReaderApplicationSource : ApplicationSourceBase
    {
        public override ApplicationSourceType Value
        {
            get { return ApplicationSourceType.MarketDataFeedReader; }
        }

        public override string ToString()
        {
            return ApplicationSourceType.MarketDataFeedReader.ToString();
        }
    }
}
