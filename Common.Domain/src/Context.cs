namespace Common.Domain
{
    #region Imports

    using System;
    using Common.Exception;
    using Common.Framework;
    using Common.Logging;

    #endregion Imports

    /// <summary>
    /// Value object to represent the context of a subconstruct.  To the UI,
    /// these are describer and grouping.
    /// </summary>
    [Serializable]
    public class Context : IContext
    {
        #region Constructors

        /// <summary>
        /// This is how all safe Context objects are made.
        /// </summary>
        /// <param name="description">What will be displayed later</param>
        /// <param name="category">Used for internal grouping of equivalent types</param>
        public Context(IString description, IString category)
        {
            // The IsTraceEnabled check keeps the trace call and its message out of the normal path
            // when tracing is off.
            if (theLog.IsTraceEnabled)
                theLog.Trace("Context(NormalString description, NormalString category) called");

            // Construction refuses a description or category that NullString.IsNull treats as
            // null, so every Context always holds two usable strings and Equals and GetHashCode
            // can read Value without a null check.
            if (NullString.IsNull(description))
                throw new ArgumentException("description");
            if (NullString.IsNull(category))
                throw new ArgumentException("category");

            this.itsDescription = description;
            this.itsCategory = category;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// A string that is not meant to be shown to the user; used purely for grouping objects internally by type.
        /// </summary>
        /// <value>The category.</value>
        public virtual IString Category
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("Category getter called");

                return this.itsCategory;
            }
        }

        /// <summary>
        /// The string that the user will see.
        /// </summary>
        /// <value>The description.</value>
        public virtual IString Description
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("Description getter called");

                return this.itsDescription;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns><see langword="true"/> if the specified object is equal to the current object; otherwise, <see langword="false"/>.</returns>
        public virtual bool Equals(IContext obj)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("Equals(IContext obj) called");

            // A null argument is never equal; the Object overload also lands here when the object
            // is not an IContext.
            if (ReferenceEquals(null, obj)) return false;
            // Comparison ignores case and surrounding white space on both parts, so " Red " and
            // "red" with equal categories count as the same Context.
            return Object.Equals(obj.Description.Value.Trim().ToUpper(), this.Description.Value.Trim().ToUpper())
                && Object.Equals(obj.Category.Value.Trim().ToUpper(), this.Category.Value.Trim().ToUpper());
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current object; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("Equals(object obj) called");

            IContext aObject = obj as IContext;
            return this.Equals(aObject);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("GetHashCode() called");

            // The hash must normalise exactly as Equals does (trim, then upper-case), or equal
            // contexts would fall into different hash buckets. Multiplying the description hash by
            // 397 before the XOR keeps swapped description and category values from hashing alike.
            return this.Description.Value.Trim().ToUpper().GetHashCode() * 397
                ^ this.Category.Value.Trim().ToUpper().GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("ToString() called");

            // Display form is "description; category", using the category's own ToString.
            return this.Description.Value + "; " + this.Category;
        }

        #endregion Methods

        #region Static Fields and Constants

        private static ILog theLog = new LoggerManager().GetLogger(typeof(Context));

        #endregion Static Fields and Constants

        #region Fields

        private IString itsDescription;
        private IString itsCategory;

        #endregion Fields
    }
}
