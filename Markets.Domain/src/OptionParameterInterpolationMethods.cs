/*
 * Names the interpolation choice for option parameters, with Linear as the zero default.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public enum OptionParameterInterpolationMethods
	{
		Linear = 0,
		LinearSquareRootOfTime
	}
}
