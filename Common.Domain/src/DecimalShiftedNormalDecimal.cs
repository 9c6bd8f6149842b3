/*
 * A NormalDecimal that also implements IDecimalShiftedDecimal. Both constructors pass the value
 * straight to NormalDecimal and add only a trace entry, so any conversion of the value happens in
 * the base class.
 */
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    [System.Serializable]
    public class DecimalShiftedNormalDecimal : NormalDecimal, IDecimalShiftedDecimal
    {
        #region Static Fields
        /// <summary>
        /// Declared with new, so this class logs through this logger, named after its own type, and
        /// not through any inherited theLog.
        /// </summary>
        private new static ILog theLog = new LoggerManager().GetLogger(typeof(DecimalShiftedNormalDecimal));
        #endregion

        #region Constructors
        public DecimalShiftedNormalDecimal(decimal value)
            : base(value)
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[DecimalShiftedNormalDecimal] called");
        }

        public DecimalShiftedNormalDecimal(double value) : base(value)
        {
            if(theLog.IsTraceEnabled)theLog.Trace("[DecimalShiftedNormalDecimal] called");
        }
        #endregion
    }
}
