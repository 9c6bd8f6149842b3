/*
 * Converts IDecimal, decimal, double and int inputs into IDecimalShiftedDecimal values. Inputs it
 * treats as unrepresentable become a new DecimalShiftedNotANumberDecimal. Every other input
 * becomes a DecimalShiftedNormalDecimal. One shared factory is reachable through Instance.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class DecimalShiftedDecimalFactory
	{
		#region Public

		#region Constructors
		#endregion

		#region Properties
		
		public static DecimalShiftedDecimalFactory Instance
		{
			get { return LazyFactory.Get<DecimalShiftedDecimalFactory>(ref theInstance); }
		}

		#endregion
		
		#region Methods
		
		public virtual IDecimalShiftedDecimal Create(IDecimal value)
		{
            // Equality with the shared not-a-number instance decides, yet each call returns a
            // fresh not-a-number object rather than that instance.
            if (value.Equals(DecimalShiftedNotANumberDecimal.Instance))
				return new DecimalShiftedNotANumberDecimal();
            
			return new DecimalShiftedNormalDecimal(value.Value);
		}

		public virtual IDecimalShiftedDecimal Create(decimal value)
		{
            // decimal.MaxValue and decimal.MinValue act as not-a-number markers, so a real value
            // at either limit comes back as not-a-number.
            if (value == decimal.MaxValue || value == decimal.MinValue)
				return new DecimalShiftedNotANumberDecimal();
            
			return new DecimalShiftedNormalDecimal(value);
		}

		public virtual IDecimalShiftedDecimal Create(double value)
		{
            if (NumberComparer.CanCastDoubleToDecimal(value) == false)
				return new DecimalShiftedNotANumberDecimal();
            
			// The cast throws OverflowException for NaN, infinity or out-of-range doubles; any
			// such case the check above lets through also yields not-a-number.
			try
			{
				return new DecimalShiftedNormalDecimal((decimal)value);
			}
			catch (System.Exception)
			{
				return new DecimalShiftedNotANumberDecimal();
            }
		}
		
		public virtual IDecimalShiftedDecimal Create(int value)
		{
			// The int goes through DecimalFactory.Instance and its Value is taken, so that
			// factory's handling decides the stored decimal.
			return new DecimalShiftedNormalDecimal(DecimalFactory.Instance.Create(value).Value);
		}
		#endregion

		#endregion

		#region Data Members
		private static DecimalShiftedDecimalFactory theInstance;
		#endregion
	}

	#endregion
}
