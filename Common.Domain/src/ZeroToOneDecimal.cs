/*
 * Clamps input into the range between ZeroDecimal and OneDecimal instead of throwing. With those
 * at 0 and 1, -0.2 becomes 0, 1.7 becomes 1, and 0.4 is kept.
 */
using System;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet

	[Serializable]
	public class ZeroToOneDecimal : NormalDecimal
	{
		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof(ZeroToOneDecimal));
		#endregion

		#region Public

		#region Constructors
		
		public ZeroToOneDecimal(decimal value)
			: base(value < ZeroDecimal.Instance.Value ? ZeroDecimal.Instance.Value : (value > OneDecimal.Instance.Value ? OneDecimal.Instance.Value : value))
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ZeroToOneDecimal] called");
		}
		
		/// <summary>
		/// The double is cast to decimal first, and the cast throws OverflowException for NaN,
		/// infinity or out-of-range magnitudes before any clamping.
		/// </summary>
		public ZeroToOneDecimal(double value)
			: this((decimal)value)
		{
		}
		
		#endregion
		#endregion
	}

	#endregion
}
