/*
 * Models a tradable product keyed by its code. Ordering, equality, hashing and printing all go
 * through Code, while the long name is carried along without taking part. The string and code-only
 * constructors funnel into the two-argument form, which rejects a long name or code that
 * NullString.IsNull flags.
 */
using Common.Domain;

namespace Markets.Domain {
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class Product : IProduct, IComparable<IProduct>, IComparable {
        /// <summary>
        /// Leaves both the long name and the code at null.
        /// </summary>
        protected Product()     { }

        public Product(IString longName, TrimmedAndUppercasedString code)
        {
            if (NullString.IsNull(longName)) throw new ArgumentException("longName argument cannot be an empty string or null.");
            if (NullString.IsNull(code)) throw new ArgumentException("code argument cannot be an empty string or null.");
            itsLongName = longName;
            itsCode = code;
        }

        public Product(String code) 
            : this(new TrimmedAndUppercasedString(code)) 
        { }

        /// <summary>
        /// The code doubles as the long name, so a product built from one code has LongName and
        /// Code holding the same value.
        /// </summary>
        public Product(TrimmedAndUppercasedString code)
            : this(code, code) 
        { }

        /// <summary>
        /// Copies the other product's values directly, without the NullString checks of the
        /// two-argument constructor.
        /// </summary>
        public Product(IProduct product)
        {
            itsLongName = product.LongName;
            itsCode = product.Code;
        }

        private readonly IString itsLongName;
        private readonly TrimmedAndUppercasedString itsCode;

        #region IProduct Members

        [XmlAttribute(AttributeName = "ID")]
        public virtual TrimmedAndUppercasedString Code
        {
            get
            {
                return itsCode;
            }
        }

        public virtual IString LongName
        {
            get
            {
                return itsLongName;
            }
        }

        #endregion

        #region IComparable Members

        public virtual int CompareTo(Object obj)
        {
            // Any argument that is not an IProduct becomes null and so yields -1.
            return CompareTo(obj as IProduct);
        }

        #endregion

        #region IComparable<IProduct> Members

        public virtual int CompareTo(IProduct other)
        {
            // A null product sorts after this one, because the result -1 places this instance
            // first.
            if (ReferenceEquals(other, null)) return -1;
            return Code.CompareTo(other.Code);
        }
        
        #endregion

        #region IEquatable<IProduct> Members

        public virtual bool Equals(IProduct product)
        {
            if (ReferenceEquals(product, null)) return false;
            // Static object.Equals returns true when both codes are null and otherwise defers to
            // Code.Equals.
            return Equals(Code, product.Code);
        }

        #endregion

        #region From Object

        public override bool Equals(object obj) 
        {
            return Equals(obj as IProduct);
        }

        public override int GetHashCode() 
        {
            return Code.GetHashCode();
        }

        public override string ToString() 
        {
            return Code.ToString();
        }

        #endregion
    }

}
