/*
 * Enumerates smile types, and ISmileType's Value is itself an ISmileType.
 */
namespace Common.Domain
{
    public enum SmileType
    {
        StandardPumpSkew,
        UpDown,
        Flat,
        /// <summary>
        /// The spline members are pinned to 10, 11 and 12, and the first three take 0, 1 and 2.
        /// </summary>
        NaturalCubicSpline = 10,
        ClampedCubicSpline = 11,
        ConstrainedCubicSpline = 12,
    }


    public interface ISmileType
    {
        ISmileType Value { get; }
    }
}
