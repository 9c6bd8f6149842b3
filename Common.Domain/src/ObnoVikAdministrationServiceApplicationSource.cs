/*
 * Application source whose Value is always ApplicationSourceType.ObnoVikAdministrationService; all
 * other behaviour comes from ApplicationSourceBase.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class ObnoVikAdministrationServiceApplicationSource : ApplicationSourceBase
	{
		#region Properties

		public override ApplicationSourceType Value
		{ 
			get
			{
				return ApplicationSourceType.ObnoVikAdministrationService;
			}
		}

		#endregion		
	}
}
