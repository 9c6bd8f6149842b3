/*
 * Supplies the description ESIGNALXMLSERVICE and the product code and price conversion category to
 * the Context base. The description object is created once and shared by every instance.
 */
using System;

namespace Common.Domain
{
    //The mapping context for the ESignal XML Service
    [Serializable]
    public class ESignalXmlServiceContext : Context
    {
        public ESignalXmlServiceContext()
            : base(
                theDescription,
                ContextCategories.ProductCodeAndPriceConversionCategory)
        {
        }
        #region Instance Data...
        private static IString theDescription = new NormalString("ESIGNALXMLSERVICE");
        #endregion
    }
}
