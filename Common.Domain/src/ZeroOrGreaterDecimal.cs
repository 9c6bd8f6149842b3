/*
 * Decimal wrapper that rejects negatives. Both the decimal and the double constructor let
 * NormalDecimal store the value first. They then throw DomainException for anything below zero, so
 * zero itself is accepted.
 */
using System;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class ZeroOrGreaterDecimal : NormalDecimal
	{
		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof(ZeroOrGreaterDecimal));
		#endregion

		#region Public

		#region Constructors
		
		public ZeroOrGreaterDecimal(decimal value)
			: base(value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("CannotBeZeroDecimal(decimal value) called");

			// The message includes the rejected value, so -3.5m reports "(-3.5)".
			if (value < 0)
				throw new DomainException(string.Format("Cannot use a negative number ({0}) to create the decimal.", value));
		}

		public ZeroOrGreaterDecimal(double value)
			: base(value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("CannotBeZeroDecimal(double value) called");

			// A double of -0.0 is not less than zero and so passes this check.
			if (value < 0)
				throw new DomainException(string.Format("Cannot use a negative number ({0}) to create the decimal.", value));
		}
		
		#endregion
		#endregion
	}

	#endregion
}
