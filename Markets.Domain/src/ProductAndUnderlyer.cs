/*
 * Pairs a dependent product-and-security-type with the underlying one it depends on, and both
 * parts are required and fixed after construction. Equality and hashing combine the two parts in
 * order, so the pair (A, B) is distinct from (B, A).
 */
using Common.Logging;

namespace Markets.Domain {
    using System;

    [Serializable]
    public class ProductAndUnderlyer : IEquatable<ProductAndUnderlyer> {
        public ProductAndUnderlyer(ProductAndSecurityType dependentProductAndSecurityTypeProduct, ProductAndSecurityType underlyer) {
            // Debug logging happens before the null checks, so a call with null arguments is
            // logged and then rejected.
            if (theLog.IsDebugEnabled) {
                theLog.DebugFormat("[ProductAndUnderlyer] passed productAndSecurityTypeProduct of {0} and underlyer of {1}", dependentProductAndSecurityTypeProduct, underlyer);
            }
            if (ReferenceEquals(dependentProductAndSecurityTypeProduct, null)) throw new ArgumentNullException("dependentProductAndSecurityTypeProduct");
            if (ReferenceEquals(underlyer, null)) throw new ArgumentNullException("underlyer");
            itsDependentProductAndSecurityType = dependentProductAndSecurityTypeProduct;
            itsUnderlyer = underlyer;
        }

        private readonly ProductAndSecurityType itsDependentProductAndSecurityType;
        private readonly ProductAndSecurityType itsUnderlyer;
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ProductAndUnderlyer));

        public virtual ProductAndSecurityType DependentProductAndSecurityType {
            get {
                return itsDependentProductAndSecurityType;
            }
        }

        public virtual ProductAndSecurityType Underlyer {
            get {
                return itsUnderlyer;
            }
        }

        public virtual bool Equals(ProductAndUnderlyer other) {
            if (ReferenceEquals(null, other)) return false;
            // Each part is compared with static object.Equals, which calls
            // ProductAndSecurityType's own Equals.
            return Equals(other.DependentProductAndSecurityType, DependentProductAndSecurityType) && Equals(other.Underlyer, Underlyer);
        }

        public override bool Equals(object obj) {
            return Equals(obj as ProductAndUnderlyer);
        }

        public override int GetHashCode() {
            // Multiplying the first hash by 397 before the XOR keeps the order significant. With
            // hashes 1 and 2 the result is 397 ^ 2 = 399, while swapped it is 794 ^ 1 = 795.
            return (itsDependentProductAndSecurityType.GetHashCode() * 397) ^ itsUnderlyer.GetHashCode();
        }

        public override string ToString() {
            return string.Format("DependentProductAndSecurityType: {0}; Underlyer: {1}", itsDependentProductAndSecurityType, itsUnderlyer);
        }
    }
}
