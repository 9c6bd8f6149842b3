/*
 * Application source whose Value is always ApplicationSourceType.ObnoVikMarketsFuturesService; all
 * other behaviour comes from ApplicationSourceBase.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class ObnoVikMarketsFuturesServiceApplicationSource : ApplicationSourceBase
	{
		#region Properties

		public override ApplicationSourceType Value
		{ 
			get
			{
				return ApplicationSourceType.ObnoVikMarketsFuturesService;
			}
		}

		#endregion		
	}
}
