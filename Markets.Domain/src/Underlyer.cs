using System;
using Common.Domain;
using Common.Exception;
using Common.Framework;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Represents one underlying component with its
    /// product, quantity and price multiplier
    /// </summary>
    public class Underlyer : IUnderlyer
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (Underlyer));

        private NormalDouble itsQuantity;

        /// <summary>
        /// Creates a underlyer
        /// </summary>
        /// <param name="product"></param>
        /// <param name="quantity"></param>
        /// <param name="priceMultiplier"></param>
        public Underlyer(IProduct product, NormalDouble quantity, PositiveDouble priceMultiplier)
        {
            // The product and quantity checks run before any field is set, so a failed argument
            // leaves no partly built object.
            if (theLog.IsTraceEnabled) theLog.Trace("[Underlyer] called");

            if (object.ReferenceEquals(product, null))
                throw new ArgumentNullException("product");

            if (object.ReferenceEquals(quantity, null))
                throw new ArgumentNullException("quantity");

            // Only an exact zero is rejected. Negative quantities and values very close to zero
            // pass this check.
            if (quantity.Value.Equals(0d))
                throw new ArgumentException("quantity may not be zero");

            itsProduct = product;
            // The quantity is stored as passed. Later reads through Quantity return the same
            // reference.
            itsQuantity = quantity;
            itsPriceMultiplier = priceMultiplier;
        }

        #region IUnderlyer Members

        /// <summary>
        /// Returns the quantity of the underlyer
        /// </summary>
        public virtual NormalDouble Quantity
        {
            get { return itsQuantity; }
        }

        /// <summary>
        /// Returns the price multiplier of the underlyer
        /// </summary>
        public virtual PositiveDouble PriceMultiplier
        {
            get { return itsPriceMultiplier; }
        }
        #endregion

        private readonly PositiveDouble itsPriceMultiplier;

        #region IUnderlyer Members

        /// <summary>
        /// Returns the product on the underlyer
        /// </summary>
        public virtual IProduct Product
        {
            get { return itsProduct; }
        }

        #endregion

        private IProduct itsProduct;

        /// <summary>
        /// Returns a basic format of the class as a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This relies on the ToString of the product, quantity and multiplier, so the text
            // changes if theirs does.
            return string.Format("Product: {0}, Quantity: {1}, PriceMultiplier: {2}", itsProduct, itsQuantity,
                                 itsPriceMultiplier);
        }
    }
}
