using System;
using System.Collections.Generic;
using Common.Logging;
using Common.Framework;

namespace Markets.Domain
{
	/// <summary>
	/// Class InstrumentContractCodeEqualityComparer is responsible for comparing and hashing IInstrument instances 
	/// using the security-type and ContractDate.
	/// </summary>
	[Serializable]
	public class InstrumentContractCodeEqualityComparer : EqualityComparer<IInstrument>
	{
		public InstrumentContractCodeEqualityComparer()
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("[InstrumentContractCodeEqualityComparer] called");
		}

		/// <summary>
		/// Method Equals is responsible for checking for equality using the SecurityType and InstrumentExpirationDate.
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public override bool Equals(IInstrument left, IInstrument right)
		{
			// Same reference, including both null, counts as equal before any member access.
			if (object.ReferenceEquals(left, right))
				return true;
			if (object.ReferenceEquals(left, null) || object.ReferenceEquals(right, null))
				return false;
			
			// Instruments of the same security type are equal when their contract date codes
			// match, regardless of product.
			return object.Equals(left.SecurityType, right.SecurityType) &&
				object.Equals(left.InstrumentExpirationDate.ContractDate.Code, right.InstrumentExpirationDate.ContractDate.Code);
		}

		/// <summary>
		/// Method GetHashCode is responsible for returning the hashcode to the caller.  It is uses the hashcode of
		/// ContractDate.Code for hashing.
		/// </summary>
		/// <param name="instrument"></param>
		/// <returns></returns>
		public override int GetHashCode(IInstrument instrument)
		{
			// Hashes on the code alone, which is consistent with Equals because equal instruments
			// share a code.
			return object.ReferenceEquals(instrument, null) ? 0 : instrument.InstrumentExpirationDate.ContractDate.Code.GetHashCode();
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof (InstrumentContractCodeEqualityComparer));
	}
}
