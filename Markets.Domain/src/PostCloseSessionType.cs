/*
 * Post-close trade session type, which passes the value "Post Close" and the code "P" to
 * SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class PostCloseSessionType : SessionTypeBase
	{
		public PostCloseSessionType()
			: base(new NormalString("Post Close"), new NormalString("P"))
		{
		}
	}
}
