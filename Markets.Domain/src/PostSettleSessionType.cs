/*
 * Post-settle trade session type, which passes the value "Post Settle" and the code "S" to
 * SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class PostSettleSessionType : SessionTypeBase
	{
		public PostSettleSessionType()
			: base(new NormalString("Post Settle"), new NormalString("S"))
		{
		}
	}
}
