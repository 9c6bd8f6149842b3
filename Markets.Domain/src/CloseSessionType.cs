/*
 * Close trade session type, which passes the value "Close" and the code "C" to SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class CloseSessionType : SessionTypeBase
	{
		public CloseSessionType()
			: base(new NormalString("Close"), new NormalString("C"))
		{
		}
	}
}
