namespace Common.Logging
{
    /// <summary>
    /// Contains methods to set and reset the log level of a logger while 
    /// not having to worry about handling logger specifics, i.e. log levels are typically
    /// off/gt less specific
    /// </summary>
    /// <remarks>Unfortunately, some supports do charming things like inherit values if null
    /// so we can't just close the stream or flush or whatever
    /// </remarks>
    public interface ILogLevelSetter
    {
        /// <summary>
        /// Sets the log levels most likely during run time
        /// </summary>
        void Reset();

        /// <summary>
        /// Sets the log levels to default values
        /// </summary>
        void Set();
    }
}
