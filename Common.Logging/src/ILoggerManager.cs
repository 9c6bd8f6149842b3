namespace Common.Logging
{
    /// <summary>
    /// Represents manager capable of managing loggers
    /// </summary>
    public interface ILoggerManager
    {
        /// <summary>
        /// Configures the logger with the the provided configuration
        /// </summary>
        /// <param name="configuration">configuration (typically a file stream)</param>
        void Configure(System.IO.Stream configuration);

        /// <summary>
        /// Retrieve a logger of the type provided
        /// </summary>
        /// <param name="type">type of the logger</param>
        /// <returns>ILog if the manager can create a logger, null otherwise</returns>
        ILog GetLogger(System.Type type);

        /// <summary>
        /// Retrieve a logger of the name provided
        /// </summary>
        /// <param name="name">name of the logger</param>
        /// <returns>ILog if the manager can create a logger, null otherwise</returns>
        ILog GetLogger(string name);
    }
}
