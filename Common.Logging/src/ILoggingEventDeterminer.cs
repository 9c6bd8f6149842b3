namespace Common.Logging
{
    /// <summary>
    /// Defines the ability to determine if an event should be logged
    /// </summary>
    public interface ILoggingEventDeterminer 
    {
        /// <summary>
        /// Called after every determination is run, allows the determiner
        /// to clean up anything it needs to worry about, i.e. SQL connections
        /// etc
        /// </summary>
        void Clear();

        /// <summary>
        /// Determines if the logging event can be logged
        /// </summary>
        /// <param name="loggingEvent">loggin event</param>
        /// <returns>true if can be logged, false otherwise</returns>
        bool Determine(ILoggingEvent loggingEvent);
    }
}
