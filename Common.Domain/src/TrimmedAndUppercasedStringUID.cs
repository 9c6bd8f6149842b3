namespace Common.Domain
{
    #region Imports

    using System;
    using Common.Logging;

    #endregion Imports

    /// <summary>
    /// Domain-representational Unique Identifier Class representing white-space-trimmed, upper-cased Strings,
    /// such as user and trader names.
    /// </summary>
    [Serializable]
    public class TrimmedAndUppercasedStringUID : StringUID
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TrimmedAndUppercasedStringUID"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public TrimmedAndUppercasedStringUID(String value)
            : base(new TrimmedAndUppercasedString(value))
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[TrimmedAndUppercasedStringUID(string value)] called");
        }

        #endregion Constructors

        #region Static Fields and Constants

        private static ILog theLog = new LoggerManager().GetLogger(typeof(TrimmedAndUppercasedStringUID));

        #endregion Static Fields and Constants
    }
}
