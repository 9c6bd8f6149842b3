/*
 * Application source reporting ApplicationSourceType.SettlementService, whose ToString gives the
 * display text "Settlement Service".
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class SettlementServiceApplicationSource : ApplicationSourceBase
	{
		public override ApplicationSourceType Value
		{
			get
			{
				return ApplicationSourceType.SettlementService;
			}
		}
		public override string ToString()
		{
			return "Settlement Service";
		}
	}
}
