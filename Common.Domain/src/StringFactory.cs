namespace Common.Domain
{
    #region Imports

    using System;

    #endregion Imports

    /// <summary>
    /// Factory to manufacture IStrings.
    /// </summary>
    public class StringFactory
    {
        #region Static Properties

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static StringFactory Instance
        {
            get { return theInstance; }
        }

        #endregion Static Properties

        #region Methods

        /// <summary>
        /// Creates the specified string.
        /// </summary>
        /// <param name="aString">A string.</param>
        /// <returns></returns>
        public virtual IString Create(string aString)
        {
            // Null and "" both become a NullString; any other text, white space included, becomes
            // a NormalString unchanged.
            return String.IsNullOrEmpty(aString) ? (IString)new NullString() : new NormalString(aString);
        }

        #endregion Methods

        #region Static Fields and Constants

        private static StringFactory theInstance = new StringFactory();

        #endregion Static Fields and Constants

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StringFactory"/> class.
        /// </summary>
        public StringFactory()
        {
        }

        #endregion Constructors
    }
}
