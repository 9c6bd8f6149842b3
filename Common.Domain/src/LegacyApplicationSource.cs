/*
 * Application source whose Value property reports ApplicationSourceType.PitTrader.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class LegacyApplicationSource : ApplicationSourceBase
	{
		public override ApplicationSourceType Value
		{
			get
			{
				return ApplicationSourceType.PitTrader;
			}
		}
	}
}
