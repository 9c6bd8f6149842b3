/*
 * Open trade session type, which passes the value "Open" and the code "O" to SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class OpenSessionType : SessionTypeBase
	{
		public OpenSessionType()
			: base(new NormalString("Open"), new NormalString("O"))
		{
		}
	}
}
