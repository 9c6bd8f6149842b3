namespace Common.Domain
{
    #region Imports

    using System;
    using Common.Exception;
    using Common.Framework;
    using Common.Logging;

    #endregion Imports

    /// <summary>
    /// Domain-representational Unique Identifier Class representing white-space-trimmed Strings.
    /// </summary>
    [Serializable]
    public class TrimmedStringUID : StringUID
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TrimmedStringUID"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public TrimmedStringUID(IString value)
            : base(new TrimmedString(value.Value))
        {
            // value.Value is read before any base check, so a null IString fails here with a
            // NullReferenceException instead of the base ArgumentException. The text is trimmed
            // first, then the base constructor validates it.
            if (theLog.IsTraceEnabled)
                theLog.Trace("[TrimmedStringUID(IString value)] called");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrimmedStringUID"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        public TrimmedStringUID(String value)
            : base(new TrimmedString(value))
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[TrimmedStringUID(string value)] called");
        }

        #endregion Constructors

        #region Static Fields and Constants

        private static ILog theLog = new LoggerManager().GetLogger(typeof(TrimmedStringUID));

        #endregion Static Fields and Constants
    }
}
