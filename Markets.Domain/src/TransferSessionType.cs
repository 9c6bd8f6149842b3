/*
 * Transfer trade session type, which passes the value "Transfer" and the code "F" to
 * SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class TransferSessionType : SessionTypeBase
	{
		public TransferSessionType()
			: base(new NormalString("Transfer"), new NormalString("F"))
		{
		}
	}
}
