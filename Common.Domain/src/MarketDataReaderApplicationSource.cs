/*
 * Application source whose Value is always ApplicationSourceType.MarketDataFeedReader; all other
 * behaviour comes from ApplicationSourceBase.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class MarketDataReaderApplicationSource : ApplicationSourceBase
	{
		#region Properties

		public override ApplicationSourceType Value
		{ 
			get
			{
				return ApplicationSourceType.MarketDataFeedReader;
			}
		}

		#endregion
	}
}
