using System;

namespace Common.Domain
{
    /// <summary>
    /// NormalDecimal subtype that marks the value as IRawDecimal; it adds no behaviour of its own.
    /// </summary>
    [Serializable]
    public class RawNormalDecimal : NormalDecimal, IRawDecimal
    {
        public RawNormalDecimal(decimal value)
            : base(value)
        {
        }
    }
}
