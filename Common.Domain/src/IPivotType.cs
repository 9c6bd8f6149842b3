/*
 * Lists fixed, floating and hybrid pivot types, and IPivotType wraps one of them.
 */
namespace Common.Domain
{
    public enum PivotType
    {
        /// <summary>
        /// Fixed is 0, and each later member counts up by one.
        /// </summary>
        Fixed,
        FloatingConstantATM,
        FloatingLogCorrelateATMUnderlying,
        FloatingStraightLineCorrelateATMUnderlying,
        HybridFixedFloatWithLogCorrelation
    }


    public interface IPivotType
    {
        PivotType Value { get; }
    }
}
