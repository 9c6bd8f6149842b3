/*
 * Wraps a decimal that may not be zero, taking either decimal or double input. Each constructor
 * lets NormalDecimal store the value first. It then throws DomainException when the input equals
 * zero.
 */
using System;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet
	[Serializable]
	public class CannotBeZeroDecimal : NormalDecimal
	{
		#region Logging
		private static ILog theLog = new LoggerManager().GetLogger(typeof(CannotBeZeroDecimal));
		#endregion

		#region Public

		#region Constructors
		
		public CannotBeZeroDecimal(decimal value)
			: base(value)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("CannotBeZeroDecimal(decimal value) : base(value) called");

			// Decimal equality ignores scale and sign of zero, so 0m, 0.00m and -0m are all
			// rejected.
			if (value.Equals(0.0m))
				throw new DomainException("Cannot use zero to create the decimal");
		}
		
		public CannotBeZeroDecimal(double value)
			: base(value)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("CannotBeZeroDecimal(double value) : base(value) called");

			// Double equality treats -0.0 as equal to 0.0, so negative zero is rejected here too.
			if (value.Equals(0.0))
				throw new DomainException("Cannot use zero to create the decimal");
		}
		
		#endregion
		#endregion
	}
	#endregion
}
