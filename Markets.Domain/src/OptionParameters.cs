/*
 * Pairs product-level option parameters with a list of per-contract parameters; both are required
 * at construction and exposed exactly as given.
 */
using System;
using System.Collections.Generic;

namespace Markets.Domain 
{
	[Serializable]
	public class OptionParameters
	{
		/// <summary>
		/// Null arguments throw ArgumentNullException; an empty list is accepted. The list is kept
		/// by reference, so later changes made by the caller show through ContractParameters.
		/// </summary>
		public OptionParameters(IOptionProductParameters optionProductParameters, IList<IOptionContractParameters> optionContractParameters)
		{
			if(ReferenceEquals(optionProductParameters, null)) throw new ArgumentNullException("optionProductParameters");
			if(ReferenceEquals(optionContractParameters, null)) throw new ArgumentNullException("optionContractParameters");
			itsOptionContractParameters = optionContractParameters;
			itsOptionProductParameters = optionProductParameters;
		}

		public virtual IList<IOptionContractParameters> ContractParameters
		{
			get { return itsOptionContractParameters; }
		}

		public virtual IOptionProductParameters ProductParameters
		{
			get { return itsOptionProductParameters; }
		}

		#region NonSharedState

		private IList<IOptionContractParameters> itsOptionContractParameters;
		private IOptionProductParameters itsOptionProductParameters;

		#endregion
	}
}
