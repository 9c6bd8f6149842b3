/*
 * Not-a-number decimal that also satisfies IDecimalShiftedDecimal, with one eagerly created shared
 * instance; separate instances can still be constructed, as the factory does.
 */
using System;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class DecimalShiftedNotANumberDecimal : NotANumberDecimal, IDecimalShiftedDecimal
	{
		public static DecimalShiftedNotANumberDecimal Instance
		{
			get { return theInstance; }
		}

		public DecimalShiftedNotANumberDecimal()
		{
            
		}
		
		#region Data Members
		private static DecimalShiftedNotANumberDecimal theInstance = new DecimalShiftedNotANumberDecimal();
		#endregion
	}

	#endregion
}
