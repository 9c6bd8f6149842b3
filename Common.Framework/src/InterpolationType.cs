/*
 * Enumerates interpolation methods. Unknown comes first, so it is the zero value that an
 * uninitialised field holds.
 */
namespace Common.Framework
{
	public enum InterpolationType
	{
		Unknown,
		CopyOnly,
		SimpleAddition,
		SimpleAdditionWithPriceAdjustment,
		TimeWeighted,
	}
}
