namespace Common.Logging
{
    using System;

    /// <summary>
    /// Represents a logging event, i.e. an object containing information about a log event
    /// </summary>
    public interface ILoggingEvent 
    {
        /// <summary>
        /// Get the date of this logging event
        /// </summary>
        DateTime Date { get; }

        /// <summary>
        /// Exception message passed by the code emitting the log request as a string
        /// </summary>
        string Exception { get; }

        /// <summary>
        /// Exception message passed by the code emitting the log request
        /// </summary>
        Exception ExceptionInstance { get; }

        /// <summary>
        /// Get the level of this logging event
        /// </summary>
        string Level { get; }

        /// <summary>
        /// Message passed by the code emitting the log event
        /// </summary>
        string Message { get; }

        /// <summary>
        /// Rendered message, typically the message retrieved through string.Format
        /// </summary>
        string RenderedMessage { get; }

        /// <summary>
        /// The name of the thread that caused the logging event
        /// </summary>
        string ThreadName { get; }
    }
}
