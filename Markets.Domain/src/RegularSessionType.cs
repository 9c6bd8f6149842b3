/*
 * Regular trade session type, which passes the value "Regular" and the code "R" to
 * SessionTypeBase.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class RegularSessionType : SessionTypeBase
	{
		public RegularSessionType()
			: base(new NormalString("Regular"), new NormalString("R"))
		{
		}
	}
}
