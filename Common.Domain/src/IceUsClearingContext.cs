/*
 * Defines a product code and price conversion context described as ICE:US:CLEARING, with the
 * description shared by every instance.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class IceUsClearingContext : Context
    {
        public IceUsClearingContext()
            : base(
                theDescription,
                ContextCategories.ProductCodeAndPriceConversionCategory)
        {
        }

        #region Instance Data...

        private static IString theDescription = new NormalString("ICE:US:CLEARING");

        #endregion
    }
}
