using System;
using Common.Framework;
namespace Markets.Domain
{
    /// <summary>
    /// InstrumentFactory constructs a populated instance of some Instrument type.
    /// All clients should request instances of ICollapsingInstrument from the singleton instance of InstrumentFactory.
    /// </summary>
    [Serializable]
    public class InstrumentFactory
    {
        private static InstrumentFactory theInstance;

        /// <summary>
        /// A std factory pattern by-passing the container.
        /// </summary>
        public static InstrumentFactory Instance
        {
            // The instance is created on first access through LazyFactory; any thread safety
            // depends on LazyFactory.Get.
            get { return LazyFactory.Get(ref theInstance); }
        }

        ///<summary>
        /// Create an instance of a IInstrument of given type for the given product and expiry.
        ///</summary>
        ///<param name="type">the type of IInstrument desired</param>
        ///<param name="product">the product instance</param>
        ///<param name="expiry">the IInstrumentExpirationDate of the product</param>
        ///<returns>instrument of type corresponding to the SpreadLegType</returns>
        public virtual IInstrument Create(SpreadLegType type, IProduct product, IInstrumentExpirationDate expiry)
        {
            IInstrument to_return;
            // Only Future maps to FutureInstrument; every other leg type, including any added
            // later, produces an OptionInstrument.
            if (! object.Equals(type, SpreadLegType.Future)) {

                // Product and expiry go through unchecked, so any validation is left to the
                // instrument constructors.
                to_return = new OptionInstrument(product, expiry);
            }
            else {
                to_return = new FutureInstrument(product, expiry);
                
            }
            return to_return;
        }
    }
}
