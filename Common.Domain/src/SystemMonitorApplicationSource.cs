/*
 * Application source reporting ApplicationSourceType.SystemMonitor as its Value.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class SystemMonitorApplicationSource : ApplicationSourceBase
	{
		public override ApplicationSourceType Value
		{
			get
			{
				return ApplicationSourceType.SystemMonitor;
			}
		}
	}
}
