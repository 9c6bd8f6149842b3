/*
 * Chooses which contract months get fitted: all, quarterly, semiannual or annual, with All as
 * zero.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public enum OptionParameterFitMonthMethods
	{ 
		All = 0,
		Quarterly,
		SemiAnnual,
		Annual
	}
}
