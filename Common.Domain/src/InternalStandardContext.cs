/*
 * Defines a product code and price conversion context described as INTERNAL:STANDARD, with the
 * description shared by every instance.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class InternalStandardContext : Context
    {
        public InternalStandardContext()
            : base(
                theDescription,
                ContextCategories.ProductCodeAndPriceConversionCategory)
        {
        }
        #region Instance Data...
        private static IString theDescription = new NormalString("INTERNAL:STANDARD");
        #endregion
    }
}
