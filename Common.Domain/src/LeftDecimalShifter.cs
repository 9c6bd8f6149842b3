using System;
using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Shifts a decimal value to the left.
    /// The shift is defined as the x shifts to the left as defined as 10 ^ (-shift)
    /// </summary>
    [Serializable]
    public class LeftDecimalShifter
    {
        /// <summary>
        /// Constructor for a LeftDecimalShifter
        /// </summary>
        public LeftDecimalShifter()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[LeftDecimalShifter] called");
        }

        /// <summary>
        /// Does a left shift of the decimal value from zero scale
        /// </summary>
        /// <param name="value">
        /// is the value to shift
        /// </param>
        public IDecimal Shift(IDecimal value, int shift)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Shift] called");
            // Multiplies by 10^-shift; for example 1234 with shift 2 becomes 1234 × 0.01 = 12.34.
            // Math.Pow goes through double, so factors that double cannot represent exactly may
            // carry rounding error, and a large shift gives 0 or NaN.
            return value.Operand *
                new DecimalOperand(DecimalFactory.Instance.Create(Math.Pow(10, -shift)));
            
        }

        /// <summary>
        /// A logging instance to log any messages using Log4Net.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(LeftDecimalShifter));
    }
}
