using System;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
    /// <summary>
    /// Implements <see cref="IProduct"/> when data is not available.
    /// </summary>
    [Serializable]
    public class NullProduct : IProduct, IComparable<IProduct>, IComparable
    {
        /// <summary>
        /// This static instance is shared by all users; the public parameterless constructor can
        /// still create more.
        /// </summary>
        private static NullProduct theInstance = new NullProduct();
        /// <summary>
        /// Code is always an empty trimmed string, never null, so callers can read Code.Value
        /// without a null check.
        /// </summary>
        private static TrimmedAndUppercasedString theCode = new TrimmedAndUppercasedString(string.Empty);

        /// <summary>
        /// Code for the product, e.g. BP (for British Pound) or ES (for E-mini S&amp;P 500).
        /// </summary>
        public virtual TrimmedAndUppercasedString Code
        {
            get
            {
                return theCode;
            }
        }

        /// <summary>
        /// Singleton instance of a <see cref="NullProduct"/>.
        /// </summary>
        public static NullProduct Instance
        {
            get
            {
                return theInstance;
            }
        }

        /// <summary>
        /// Full name for the product, e.g. Euro FX (for EC) or E-Mini S&amp;P (for ES).
        /// </summary>
        public virtual IString LongName
        {
            get
            {
                return NullString.Instance;
            }
        }

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <returns>
        /// Less than zero, if this object is less than the parameter, given object.
        /// Zero, if they are equal.
        /// Greater than zero if this object is greater than the given object.
        /// </returns>
        public virtual int CompareTo(object obj)
        {
            // A non-IProduct argument becomes null here, and that then compares as 1.
            return CompareTo(obj as IProduct);
        }

        /// <summary>
        /// Compares the current object with another object of the same type.
        /// </summary>
        /// <returns>
        /// Less than zero, if this object is less than the parameter, given object.
        /// Zero, if they are equal.
        /// Greater than zero if this object is greater than the given object.
        /// </returns>
        public virtual int CompareTo(IProduct other)
        {
            // Any two NullProduct instances compare equal. Anything else, null included, sorts
            // this one after it, so the comparison is not symmetric with real products.
            if (other is NullProduct)
            {
                return 0;
            }
            
            return 1;
        }
    }
}
