namespace Logging.Remote
{
    using System.Security;
    using log4net.Core;

    /// <summary>
    /// Represents a strategy used to filter out unappropriate messages.
    /// </summary>
    public interface ILogFilterStrategy
    {
        /// <summary>
        /// Determines whenever a specific <see cref="LoggingEvent"/> should be logged.
        /// </summary>
        /// <param name="loggingEvent"></param>
        /// <returns>
        /// True if the <paramref name="loggingEvent"/> should be logged otherwise false.
        /// </returns>
        bool ShouldLog(LoggingEvent loggingEvent);
    }
}
