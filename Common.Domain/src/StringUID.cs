namespace Common.Domain
{
    #region Imports

    using System;
    using Common.Exception;
    using Common.Framework;
    using Common.Logging;

    #endregion Imports

    /// <summary>
    /// Domain-representational Unique Identifier Class representing Strings.
    /// </summary>
    [Serializable]
    public class StringUID : UIDBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StringUID"/> class.
        /// </summary>
        public StringUID()
            : this(System.Guid.NewGuid().ToString())
        {
            // The GUID is generated before this body runs, so each parameterless StringUID gets a
            // fresh identifier.
            if (theLog.IsTraceEnabled)
                theLog.Trace("[StringUID()] called");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringUID"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public StringUID(IString value)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[StringUID(IString value)] called");

            // Rejects both a null reference and a NullString, so an identifier always carries
            // usable text.
            if (ReferenceEquals(value, null) || NullString.IsNull(value))
                throw new ArgumentException("value");

            this.itsValue = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringUID"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public StringUID(String value)
            : this(new StringFactory().Create(value))
        {
            // The factory turns null or "" into a NullString, which the IString constructor then
            // rejects with ArgumentException.
            if (theLog.IsTraceEnabled)
                theLog.Trace("[StringUID(string value)] called");
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public override object Value
        {
            get { return this.itsValue; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return this.Value.ToString();
        }

        /// <summary>
        /// Performs an implicit conversion from <see cref="Common.Domain.StringUID"/> to <see cref="System.String"/>.
        /// </summary>
        /// <param name="value">To support the XML serializer.</param>
        /// <returns>Returns "" if value is null; otherwise, ToString</returns>
        public static implicit operator String(StringUID value)
        {
            // A null StringUID converts to "" rather than throwing, so a missing identifier reads
            // as empty text.
            return ReferenceEquals(value, null) ? String.Empty : value.ToString();
        }

        #endregion Methods

        #region Static Fields and Constants

        private static ILog theLog = new LoggerManager().GetLogger(typeof(StringUID));

        #endregion Static Fields and Constants

        #region Fields

        private IString itsValue;

        #endregion Fields
    }
}
