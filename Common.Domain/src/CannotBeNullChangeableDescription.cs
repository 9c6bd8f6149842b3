namespace Common.Domain
{
    using System;
    using Common.Logging;

    /// <summary>
    /// Reusable implementation of a changeable description.
    /// </summary>
    [Serializable]
    public class CannotBeNullChangeableDescription : IChangeableDescription
    {
        /// <summary>
        /// Let Us, The People have Standards! Thank you Einstein.
        /// </summary>
        /// <param name="context">Enforces as not-null.</param>
        /// <param name="description">What you want.</param>
        public CannotBeNullChangeableDescription(IContext context, IString description)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("CannotBeNullChangeableDescription(IContext context, IString description) called");

            // Context is only checked for a null reference, unlike the description, which must
            // also not be a NullString.
            if (ReferenceEquals(context, null))
                throw new ArgumentNullException("context");

            this.itsContext = context;
            // Assigning through the property runs the setter's NullString check, so the
            // constructor and later changes keep the same rule.
            this.Description = description;
        }

        /// <summary>
        /// The category and display strings
        /// </summary>
        public virtual IContext Context
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("Context getter called");

                return this.itsContext;
            }
        }

        /// <summary>
        /// Contract requires that the object cannot be null.
        /// </summary>
        public virtual IString Description
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("Description getter called");

                return this.itsDescription;
            }
            set
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("Description setter called");

                // Every assignment is rejected when the new value counts as NullString, so
                // Description never becomes empty after construction.
                if (NullString.IsNull(value))
                    throw new ArgumentException("value passed to Description cannot be equivalent to NullString");

                this.itsDescription = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return String.Format("Context: {0}; Description: {1}", this.itsContext, this.itsDescription);
        }

        private static ILog theLog = new LoggerManager().GetLogger(typeof(CannotBeNullChangeableDescription));

        private IContext itsContext;
        private IString itsDescription;
    }
}
