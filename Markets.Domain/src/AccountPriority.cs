/*
 * Defines a serializable account priority enum in which None is the default zero value and
 * Preferred is one.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public enum AccountPriority
	{
		None,
		Preferred
	}
}
