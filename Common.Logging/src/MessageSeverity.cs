namespace Common.Logging
{
    #region Imports
    #endregion

    /// <summary>
    /// Represents Severity of the message
    /// </summary>
    [System.Flags]
    public enum MessageSeverity
    {
        /// <summary>
        /// Critical
        /// </summary>
        Critical = 0,
        /// <summary>
        /// Major
        /// </summary>
        Major = 1,
        /// <summary>
        /// Minor
        /// </summary>
        Minor = 2,
        /// <summary>
        /// Clear
        /// </summary>
        Clear = 3,
        /// <summary>
        /// Info
        /// </summary>
        Info = 4
    }
}
