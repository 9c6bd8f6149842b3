/*
 * Application source whose Value is always ApplicationSourceType.OptionParametersUploadService;
 * all other behaviour is inherited from ApplicationSourceBase.
 */
using System;

using Common.Domain;

namespace Common.Domain
{
	[Serializable]
	public class OptionParametersUploadServiceApplicationSource : ApplicationSourceBase
	{
		#region Properties

		public override ApplicationSourceType Value
		{ 
			get
			{
				return ApplicationSourceType.OptionParametersUploadService;
			}
		}

		#endregion
	}
}
