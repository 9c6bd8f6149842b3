namespace Common.Logging
{
    /// <summary>
    /// Represents the ability to limit the messages the determine
    /// type of logging event can log
    /// </summary>
    public interface ILogFilterStrategy
    {
        /// <summary>
        /// Lets strategies clean up resources if necessary
        /// </summary>
        void Clear();

        /// <summary>
        /// Determines if logging event should be logged
        /// </summary>
        /// <param name="loggingEvent">logging event</param>
        /// <returns>true if logging event should be logged, false otherwise</returns>
        bool ShouldLog(ILoggingEvent loggingEvent);
    }
}
