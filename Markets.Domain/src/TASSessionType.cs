/*
 * Trade session type for TAS, which passes the value "TAS" and the code "T" to SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class TASSessionType : SessionTypeBase
	{
		public TASSessionType()
			: base(new NormalString("TAS"), new NormalString("T"))
		{
		}
	}
}
