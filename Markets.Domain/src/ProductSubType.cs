/*
 * Product sub-type enum with DY as zero, followed by MN and WK.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public enum ProductSubType
	{
		DY = 0,
		MN,
		WK
	}
}
