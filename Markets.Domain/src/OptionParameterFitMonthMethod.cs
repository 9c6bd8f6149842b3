using System;
using System.Collections.Generic;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// Used to provide a list of readable strings representing the option parameter month fitting methods
	/// </summary>
	public static class OptionParameterFitMonthMethod
	{
		/// <summary>
		/// First letters of contract codes for each month set: H, M, U and Z stand for March, June,
		/// September and December.
		/// </summary>
		private const string itsQuarterlyFitContracts = "HMUZ";
		private const string itsSemiAnnualFitContracts = "MZ";
		private const string itsAnnualFitContracts = "Z";

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof(OptionParameterFitMonthMethod));

		#endregion

		/// <summary>
		/// Given a fitting option contract month, this method determines whether this contract should be included in the
		/// process of fitting options volatility parameters. This method is useful with the Skip, Quarterly, Semi-Annual, and Annual
		/// fitting methods.
		/// </summary>
		/// <param name="optionInstrument">The contract to be checked for fitting eligibility.</param>
		/// <param name="fitToSettlementPreferences">The method of fitting.</param>
		/// <returns>True if the contract is eligible for fitting, False otherwise.</returns>
		public static bool FitContract(IInstrument optionInstrument, IFitToSettlementPreferences fitToSettlementPreferences)
		{
			try
			{
				if (optionInstrument == null)
				{
					theLog.WarnFormat("Null contract input for FitContract method.");
					return false;
				}

				IContractDate contract = optionInstrument.InstrumentExpirationDate.ContractDate;

				if (!contract.IsMonthly)
				{
					theLog.InfoFormat("Requested FitContract on {0}, but this contract is not a monthly contract. Returning true.", contract);
					return true;
				}

				// Contracts expiring within cutoff times 30 days from now are always fitted; for
				// example, a cutoff of 6 covers 180 days.
				if (optionInstrument.InstrumentExpirationDate.ExpirationDate.Value.Subtract(DateTime.Now).TotalDays <=
				    fitToSettlementPreferences.OptionExpirationCutoffInMonthsForSkipMethod*30)
				{
					return true;
				}

				switch (fitToSettlementPreferences.OptionParameterFitMonths)
				{
					case OptionParameterFitMonthMethods.All:
						return true;
					case OptionParameterFitMonthMethods.Quarterly:
						// Relies on the contract code starting with its month letter; an empty
						// code throws and ends up in the catch, which returns true.
						return itsQuarterlyFitContracts.Contains(contract.Code.Substring(0, 1));
					case OptionParameterFitMonthMethods.SemiAnnual:
						return itsSemiAnnualFitContracts.Contains(contract.Code.Substring(0, 1));
					case OptionParameterFitMonthMethods.Annual:
						return itsAnnualFitContracts.Contains(contract.Code.Substring(0, 1));
					default:
						theLog.ErrorFormat("Unknown OptionParameterFitMonthMethod {0}", fitToSettlementPreferences.OptionParameterFitMonths);
						return true;
				}
			}
			catch (Exception ex)
			{
				theLog.Error(ex, ex);
				return true;
			}
		}

		/// <summary>
		/// Returns a list of the names of the various ways the system can save month of saved parameters to begin with to use as a source.
		/// </summary>
		/// <returns>A list of strings that store the enumeration names corresponding to fit contracts.</returns>
		public static IList<string> OptionParameterFitMonthMethodDescriptions()
		{
			IList<string> descriptions = new List<string>();
			descriptions.Add("Fit all months");
			descriptions.Add("Fit H/M/U/Z only.");
			descriptions.Add("Fit M/Z only.");
			descriptions.Add("Fit Z only.");
			return descriptions;
		}

		/// <summary>
		/// Converts one of the choices to the method names to the index used for the method names list.
		/// </summary>
		/// <param name="optionParameterFitMonthMethod">The type of fitting methology</param>
		/// <returns>The index of the method name used in the OptionParameterFitMonthMethodDescriptions list.</returns>
		public static int OptionParameterFitMethodByMethodEnum(OptionParameterFitMonthMethods optionParameterFitMonthMethod)
		{
			switch (optionParameterFitMonthMethod)
			{
				case OptionParameterFitMonthMethods.All:
					return 0;
				case OptionParameterFitMonthMethods.Quarterly:
					return 1;
				case OptionParameterFitMonthMethods.SemiAnnual:
					return 2;
				case OptionParameterFitMonthMethods.Annual:
					return 3;
				default:
					theLog.ErrorFormat("Invalid OptionParameterFitMonthMethod {0}.", optionParameterFitMonthMethod);
					return 0; // deft to the "fit all months (default)"
			}
		}

		/// <summary>
		/// Converts the index of one of the method names choices to the enumeration of one of the choices.
		/// </summary>
		/// <param name="index">The index in the list of method names that is associated with one of the month fitting methodologies</param>
		/// <returns>The OptionParameterFitMonthMethods enumeration of month fitting methodologies</returns>
		public static OptionParameterFitMonthMethods OptionParameterFitMonthMethodByListIndex(int index)
		{
			switch (index)
			{
				case 0:
					return OptionParameterFitMonthMethods.All;
				case 1:
					return OptionParameterFitMonthMethods.Quarterly;
				case 2:
					return OptionParameterFitMonthMethods.SemiAnnual;
				case 3:
					return OptionParameterFitMonthMethods.Annual;
				default:
					theLog.ErrorFormat("Invalid OptionParameterFitMonthMethodListIndex {0}.", index);
					return OptionParameterFitMonthMethods.All;
			}
		}
	}
}
