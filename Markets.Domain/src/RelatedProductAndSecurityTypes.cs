using System;
using System.Collections.Generic;
using Common.Logging;
using Common.Framework;

namespace Markets.Domain
{
    ///<summary>
    /// Class RelatedProductAndSecurityTypes provides a mechanism for relating
    /// equivalent instances of ProductAndSecurityType.
    ///<para>
    /// For example: LGA Option == ALL Option?
    /// In this case, LGA and ALL are classified as equivalent products, and therefore
    /// will be given the same price.
    /// </para>
    ///</summary>
    [Serializable]
    public class RelatedProductAndSecurityTypes
    {
        /// <summary>
        /// This is a static logger, so it does not take part in serialization.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RelatedProductAndSecurityTypes));

        private ProductAndSecurityType itsDependentProductAndSecurityType;
        private ProductAndSecurityType[] itsEquivalentProductAndSecurityTypes;
        /// <summary>
        /// The dictionary serves as a set: each key maps to itself, giving Contains a hash lookup
        /// over the dependent type and all equivalents.
        /// </summary>
        private IDictionary<ProductAndSecurityType, ProductAndSecurityType> itsProductAndSecurityTypes =
            new Dictionary<ProductAndSecurityType, ProductAndSecurityType>();

        ///<summary>
        /// Construct an instance of RelatedProductAndSecurityTypes.
        ///</summary>
        ///<param name="dependentProductAndSecurityType">the instance of a ProductAndSecurityType that is the "DependentVariable"</param>
        ///<param name="equivalentUnderlyingProductAndSecurityTypes">
        ///the instances of ProductAndSecurityType that are equivalent to the
        ///dependentProductAndSecurityType.
        ///</param>
        ///<exception cref="ArgumentNullException">if either of the parameters is null</exception>
        public RelatedProductAndSecurityTypes
            (
            ProductAndSecurityType dependentProductAndSecurityType,
            ICollection<ProductAndSecurityType> equivalentUnderlyingProductAndSecurityTypes
            )
        {
            // This field is assigned before the null check, but the check then throws, so no
            // instance is left holding a null.
            itsDependentProductAndSecurityType = dependentProductAndSecurityType;
            if (theLog.IsTraceEnabled) theLog.Trace("[RelatedProductAndSecurityTypes] called");

            if (object.ReferenceEquals(dependentProductAndSecurityType, null)) throw new ArgumentNullException("dependentProductAndSecurityType");
            if (object.ReferenceEquals(equivalentUnderlyingProductAndSecurityTypes, null)) throw new ArgumentNullException("equivalentUnderlyingProductAndSecurityTypes");

            // The array is a copy of the collection as it stands now, so later changes to the
            // caller's collection do not alter RelatedUnderlyers.
            equivalentUnderlyingProductAndSecurityTypes.CopyTo(itsEquivalentProductAndSecurityTypes = new ProductAndSecurityType[equivalentUnderlyingProductAndSecurityTypes.Count], 0);

            // The dependent type is added to the lookup as well, so Contains is true for it and
            // not only for its equivalents.
            itsProductAndSecurityTypes[dependentProductAndSecurityType] = dependentProductAndSecurityType;
            // Indexer assignment rather than Add means duplicates, or an equivalent equal to the
            // dependent type, overwrite rather than throw. A null element would throw here.
            foreach (ProductAndSecurityType e in equivalentUnderlyingProductAndSecurityTypes) itsProductAndSecurityTypes[e] = e;
        }

        /// <summary>
        /// get the dependant ProductAndSecurityType
        /// </summary>
        public virtual ProductAndSecurityType DependentProductAndSecurityType { get { return itsDependentProductAndSecurityType; } }

        /// <summary>
        /// get the underlying-invariant ProductAndSecurityTypes for the dependent ProductAndSecurityType
        /// </summary>
        public virtual ProductAndSecurityType[] RelatedUnderlyers { get { return itsEquivalentProductAndSecurityTypes; } }

        /// <summary>
        /// Check whether this RelatedProductAndSecurityTypes contains a dependent ProductAndSecurityType
        /// </summary>
        /// <param name="productAndSecurityType"></param>
        /// <returns>yes if RelatedProductAndSecurityTypes contains a dependent ProductAndSecurityType </returns>
        public virtual bool Contains(ProductAndSecurityType productAndSecurityType)
        {
            // This matches the dependent type or any equivalent, through ProductAndSecurityType's
            // Equals and GetHashCode.
            return itsProductAndSecurityTypes.ContainsKey(productAndSecurityType);
        }

        /// <summary>
        /// Convert the instance of RelatedProductAndSecurityTypes to a string representation.
        /// </summary>
        /// <returns>a string representation of RelatedProductAndSecurityTypes</returns>
        public override string ToString()
        {
            // RelatedUnderlyers lists only the equivalents, not the dependent type.
            return string.Format("DependentProductAndSecurityType: {0}; RelatedUnderlyers: {1}", this.itsDependentProductAndSecurityType, CollectionHelper.GetStringFromItemsInEnumerable(this.RelatedUnderlyers, ',', true));
        }
    }
}
