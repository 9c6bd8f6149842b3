/*
 * Passes DisplayDecimal a format of "#." followed by one "#" per significant digit. For 2 digits
 * that is "#.##", which in .NET custom formatting prints 1.50 as 1.5 and 0.5 as .5.
 */
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
	#region Snippet
	
	public class StripZerosDecimal : DisplayDecimal
	{
		#region Logging
		private static ILog theLog = new LoggerManager().GetLogger(typeof(StripZerosDecimal));
		#endregion
		
		#region Public

		#region Constructors
		
		public StripZerosDecimal(IDecimal value, int significantDecimalDigits)
			: base(value,
			       @"#." + StringHelper.Instance.Repeat("#", significantDecimalDigits))
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace("StripZerosDecimal(decimal value) called");
		}
		#endregion
		#endregion
	}

	#endregion
}
