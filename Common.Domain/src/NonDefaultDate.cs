/*
 * Truncates to midnight before the base check, so any time on the default date is rejected.
 */
using System;
using Common.Framework;

namespace Common.Domain
{
	[Serializable]
	public class NonDefaultDate : NonDefaultDateTime
	{
		public NonDefaultDate( DateTime value ) : base ( value.Date ) { }
	}
}
