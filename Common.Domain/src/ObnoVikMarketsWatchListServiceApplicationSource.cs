/*
 * Application source reporting ApplicationSourceType.ObnoVikMarketsWatchListService as its Value,
 * with no behaviour of its own.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class ObnoVikMarketsWatchListServiceApplicationSource : ApplicationSourceBase
	{
		public override ApplicationSourceType Value
		{
			get
			{
				return ApplicationSourceType.ObnoVikMarketsWatchListService;
			}
		}
	}
}
