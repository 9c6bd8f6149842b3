/*
 * Holds a fixed set of settings for fitting to settlements: regression orders, a cap on contracts
 * to fit, a month cutoff for the skip method, three switches and two method choices. The
 * constructor sets every value once, and the read-only properties that satisfy
 * IFitToSettlementPreferences expose them. An instance therefore cannot change after it is built,
 * and it can be shared or serialized as it is.
 */
using System;

namespace Markets.Domain
{
	[Serializable]
	public class FitToSettlementsPreferences : IFitToSettlementPreferences
	{	 
   		/// <summary>
   		/// Stores each argument as given, with no range or ordering checks. Negative counts, or a
   		/// regression order above maxRegressionOrder, are accepted and passed on unchanged to
   		/// whoever reads the properties.
   		/// </summary>
   		public FitToSettlementsPreferences(int regressionOrder, int maxRegressionOrder, int maximumContractsToFit, int optionExpirationCutoffInMonthsForSkipMethod, bool interpolateVolatilities, bool interpolateSplineParameters, bool skipSerialMonths, OptionParameterInterpolationMethods optionParameterInterpolationMethod, OptionParameterFitMonthMethods optionParameterFitMonths)
   		{
   			itsMaxRegressionOrder = maxRegressionOrder;
   			itsRegressionOrder = regressionOrder;
   			itsMaximumContractsToFit = maximumContractsToFit;
   			itsOptionExpirationCutoffInMonthsForSkipMethod = optionExpirationCutoffInMonthsForSkipMethod;
   			itsInterpolateVolatilities = interpolateVolatilities;
   			itsInterpolateSplineParameters = interpolateSplineParameters;
   			itsSkipSerialMonths = skipSerialMonths;
   			itsOptionParameterInterpolationMethod = optionParameterInterpolationMethod;
   			itsOptionParameterFitMonths = optionParameterFitMonths;
   		}

   		
   		public int RegressionOrder
   		{
   			get
   			{
   				return itsRegressionOrder;
   			}
   		}


		/// <summary>
		/// Returned separately from RegressionOrder; nothing in this class ties the two values
		/// together.
		/// </summary>
		public int MaxRegressionOrder
		{
			get
			{
				return itsMaxRegressionOrder;
			}
		}


   		public int MaximumContractsToFit
   		{
   			get
   			{
   				return itsMaximumContractsToFit;
   			}
   		}


   		public int OptionExpirationCutoffInMonthsForSkipMethod
   		{
   			get
   			{
   				return itsOptionExpirationCutoffInMonthsForSkipMethod;
   			}
   		}


   		public bool InterpolateVolatilities
   		{
   			get
   			{
   				return itsInterpolateVolatilities;
   			}
   		}


   		public bool InterpolateSplineParameters
   		{
   			get
   			{
   				return itsInterpolateSplineParameters;
   			}
   		}

   		
   		public bool SkipSerialMonths
   		{
   			get
   			{
   				return itsSkipSerialMonths;
   			}
   		}

   		
   		public OptionParameterInterpolationMethods OptionParameterInterpolationMethod
   		{
   			get
   			{
   				return itsOptionParameterInterpolationMethod;
   			}
   		}
   		
   		
   		public OptionParameterFitMonthMethods OptionParameterFitMonths
   		{
   			get
   			{
   				return itsOptionParameterFitMonths;
   			}
   		}
   		
   		/// <summary>
   		/// Only the constructor writes these fields. Because the class is [Serializable], these
   		/// private fields, including itsMaxRegressionOrder declared last, are what binary
   		/// serialization saves and restores.
   		/// </summary>
   		private int itsRegressionOrder;
   		private int itsMaximumContractsToFit;
   		private int itsOptionExpirationCutoffInMonthsForSkipMethod;
   		private bool itsInterpolateVolatilities;
   		private bool itsInterpolateSplineParameters;
   		private bool itsSkipSerialMonths;
   		private OptionParameterInterpolationMethods itsOptionParameterInterpolationMethod;
   		private OptionParameterFitMonthMethods itsOptionParameterFitMonths;
   		private int itsMaxRegressionOrder;
	}
}
