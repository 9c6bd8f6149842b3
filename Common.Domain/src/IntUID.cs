/*
 * Identifier wrapping a non-negative int; zero is accepted, negative values throw
 * ArgumentException, and Value returns the int boxed as object.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class IntUID : UIDBase
	{
		#region Construction

		public IntUID(int value)
		{
			if (value < 0) throw new ArgumentException("An IntUID instance cannot be passed a value less than 0 to its constructor.");
			itsValue = value;
		}

		#endregion	

		#region Properties

		public override object Value
		{ 
			get
			{
				return itsValue;
			}
		}

		#endregion		

		#region Member Data

		int itsValue;

		#endregion		
	}
}
