/*
 * Maps a PivotType to an IPivotType. Create accepts the four listed values and returns null for
 * each of them. Any other value, including an undefined number cast to PivotType, throws
 * ArgumentException containing the value's text.
 */
using System;

namespace Common.Domain
{
    public class PivotTypeFactory
    {
        #region Methods
        #region Public
        public virtual IPivotType Create(PivotType pivotType)
        {
            switch (pivotType)
            {
                case PivotType.Fixed:
                    return null;
                case PivotType.FloatingConstantATM:
                    return null;
                case PivotType.FloatingLogCorrelateATMUnderlying:
                    return null;
                case PivotType.FloatingStraightLineCorrelateATMUnderlying:
                    return null;
                default:
                    throw new ArgumentException("pivotType: " + pivotType.ToString() + " is not supported");
            }
        }
        #endregion

        #endregion
    }
}
