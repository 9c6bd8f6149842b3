/*
 * Treats two instruments as equal when they share a security type and their contract dates fall on
 * the same Date, ignoring product. This lets it group or deduplicate instruments by contract date
 * within a security type.
 */
using System;
using System.Collections.Generic;

using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class InstrumentContractDateEqualityComparer :
		EqualityComparer<IInstrument>
		{
			public InstrumentContractDateEqualityComparer()
			{
				if(theLog.IsTraceEnabled)
					theLog.Trace("[InstrumentContractDateEqualityComparer] called");				
			}
    		
    		public override bool Equals(IInstrument left, IInstrument right)
    		{
    			if(ReferenceEquals(left, right))
    				return true;
    			
    			if(ReferenceEquals(left, null) || ReferenceEquals(right, null))
    				return false;
    			
    			return Equals(left.SecurityType, right.SecurityType)
    			       && Equals(left.InstrumentExpirationDate.ContractDate.Date, right.InstrumentExpirationDate.ContractDate.Date);
    		}
    		
    		/// <summary>
    		/// Hashes only the contract date, which keeps equal instruments in one bucket because
    		/// they must share that date. Instruments of other security types on the same date
    		/// simply land in the same bucket and are separated by Equals.
    		/// </summary>
    		public override int GetHashCode(IInstrument instrument)
    		{
    			return ReferenceEquals(instrument, null) ? 0 : instrument.InstrumentExpirationDate.ContractDate.Date.GetHashCode();
    		}
    		
    		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(InstrumentContractDateEqualityComparer));
	}
}
