/*
 * Defines a product code and price conversion context whose description is ESIGNAL, shared through
 * a static field.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class ESignalDataFeedContext : Context
    {
        public ESignalDataFeedContext()
            : base(
                theDescription,
                ContextCategories.ProductCodeAndPriceConversionCategory)
        {
        }
        #region Instance Data...
        private static IString theDescription = new NormalString("ESIGNAL");
        #endregion
    }
}
