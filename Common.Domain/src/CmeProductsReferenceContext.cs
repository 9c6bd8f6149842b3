/*
 * Defines the product code and price conversion context described as CME:PRODUCTREFERENCE, with
 * one shared instance.
 */
using System;

namespace Common.Domain
{
    [Serializable]
    public class CmeProductsReferenceContext : Context
    {
        public CmeProductsReferenceContext()
            : base(
                theDescription,
                ContextCategories.ProductCodeAndPriceConversionCategory)
        {
        }

        /// <summary>
        /// Returns the same object on every call, though the public constructor can still make
        /// others.
        /// </summary>
        public static CmeProductsReferenceContext Instance
        {
            get
            {
                return theInstance;
            }
        }
        #region Instance Data...
        private static IString theDescription = new NormalString("CME:PRODUCTREFERENCE");
        /// <summary>
        /// Must stay below theDescription because static fields initialize in textual order;
        /// otherwise the constructor would receive a null description.
        /// </summary>
        private static CmeProductsReferenceContext theInstance = new CmeProductsReferenceContext();
        #endregion
    }
}
