/*
 * Holds a non-null product and security type pair fixed at construction, logs each construction at
 * debug level, and compares, hashes and prints by both parts so instances can key dictionaries.
 */
using System;

namespace Markets.Domain
{
  /// <summary>
  /// This class encapsulates a pair of Product and SecurityType
  /// </summary>
  [Serializable]
  public class ProductAndSecurityType : IEquatable<ProductAndSecurityType>
  {
    private readonly IProduct itsProduct;
    private readonly ISecurityType itsSecurityType;

    public ProductAndSecurityType(IProduct product, ISecurityType securityType)
    {
      // Rejecting nulls here lets GetHashCode call both fields without checks.
      if(ReferenceEquals(product, null))throw new ArgumentNullException("product");
      if(ReferenceEquals(securityType, null))throw new ArgumentNullException("securityType");

      if(theLog.IsDebugEnabled)theLog.DebugFormat("[ProductAndSecurityType] called and passed product of {0} and securityType of {1}", product, securityType);

      itsProduct = product;
      itsSecurityType = securityType;
    }

    /// <summary>
    /// Property Product 
    /// </summary>
    public virtual IProduct Product
    {
      get{ return itsProduct;}
    }

    /// <summary>
    /// Property SecurityType
    /// </summary>
    public virtual ISecurityType SecurityType
    {
      get{ return itsSecurityType;}
    }

    #region IEquatable<ProductAndSecurityType> Members

    public virtual bool Equals(ProductAndSecurityType other)
    {if (ReferenceEquals(null, other)) return false;
      // The static object Equals treats two nulls as equal and otherwise defers to the parts' own
      // Equals.
      return Equals(other.Product, Product) && Equals(other.SecurityType, SecurityType);}
    #endregion

    /// <summary>
    /// Objects that are not pairs become null through as, so they compare false.
    /// </summary>
    public override bool Equals(object obj){return Equals(obj as ProductAndSecurityType);}

    /// <summary>
    /// Multiplication binds before XOR: hashes 1 and 2 give 397 ^ 2 = 399, and swapping them gives
    /// a different value.
    /// </summary>
    public override int GetHashCode() {return itsProduct.GetHashCode()*397 ^ itsSecurityType.GetHashCode();}
    
    #region ToString Method
    public override string ToString() {return "Product: " + Product + "; SecurityType: " + SecurityType;}
    #endregion
    
    #region private attributes
    private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(ProductAndSecurityType));
    #endregion
  }
}
