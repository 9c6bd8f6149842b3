/*
 * Supplies fixed settlement-fit settings: every property returns a literal, so instances hold no
 * state and all behave alike.
 */
using System;

namespace Markets.Domain
{

	[Serializable]
	public class DefaultFitToSettlementsPreferences : IFitToSettlementPreferences
	{
		public int MaxRegressionOrder { get { return 8; } }
		public int RegressionOrder { get { return 5; } }
		public int MaximumContractsToFit { get { return 24; } }

		/// <summary>
		/// FitContract multiplies this by 30 days: 6 gives 180 days, within which an option
		/// contract is always fitted whatever the month method.
		/// </summary>
		public int OptionExpirationCutoffInMonthsForSkipMethod { get { return 6; } }

		public bool InterpolateVolatilities{ get { return true; } }
		public bool InterpolateSplineParameters { get { return true; } }
		public bool SkipSerialMonths { get { return true; } }
		public OptionParameterInterpolationMethods OptionParameterInterpolationMethod
		{
			get { return OptionParameterInterpolationMethods.Linear; }
		}
		/// <summary>
		/// Beyond that cutoff, only monthly contracts whose code starts with M or Z are fitted.
		/// </summary>
		public OptionParameterFitMonthMethods OptionParameterFitMonths
		{
			get { return OptionParameterFitMonthMethods.SemiAnnual; }
		}
	}
}
