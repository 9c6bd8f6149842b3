namespace Common.Logging
{
    #region Imports

    #endregion

    /// <summary>
    /// Contains MessageProperties
    /// Should the user choose to make the object for MessageType
    /// static, we would need to worry about write-ability
    /// </summary>
    public enum MessageProperty
    {
        /// <summary>
        /// Message Identifier
        /// </summary>
        MessageIdentifier,
        /// <summary>
        /// Message Summary
        /// </summary>
        MessageSummary,
        /// <summary>
        /// Message Severity
        /// </summary>
        MessageSeverity,
        /// <summary>
        /// Message Contact
        /// </summary>
        MessageContact
    }
}
