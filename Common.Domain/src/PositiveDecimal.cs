/*
 * Decimal that rejects zero and negative values with DomainException. The double constructor
 * converts first, so the same check applies to doubles.
 */
using System;
using Common.Exception;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class PositiveDecimal : NormalDecimal
	{
		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof(PositiveDecimal));
		#endregion

		#region Public

		#region Constructors
		
		/// <summary>
		/// Zero and negative values throw DomainException.
		/// </summary>
		public PositiveDecimal(decimal value)
			: base(value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[PositiveDecimal(decimal value)] called");

			// The base constructor has already run when this throws; for example, new
			// PositiveDecimal(0m) throws after NormalDecimal has stored 0.
			if (value <= 0)
				throw new DomainException(string.Format("Cannot use a number that is not positive ({0}) to create the decimal.", value));
		}

		/// <summary>
		/// Convert.ToDecimal throws OverflowException for NaN, infinities or values outside the
		/// decimal range, before the positivity check is reached.
		/// </summary>
		public PositiveDecimal(double value)
			: this(Convert.ToDecimal(value))
		{
		}
		
		#endregion
		#endregion
	}

	#endregion
}
