namespace Logging.Remote
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using log4net.Core;

    /// <summary>
    /// Only logs unique messages with a <see cref="LoggingEvent.Level"/> of <see cref="Level.Warn"/> or above.
    /// </summary>
    [Serializable]
    public class UniqueWarnAndAboveLevelLogFilterStrategy : ILogFilterStrategy
    {
        private IDictionary<LoggingEventWrapper, LoggingEventWrapper> itsStorage = new Dictionary<LoggingEventWrapper, LoggingEventWrapper>();

        private static TraceSwitch theTraceSwitch = new TraceSwitch(typeof(UniqueWarnAndAboveLevelLogFilterStrategy).FullName, typeof(UniqueWarnAndAboveLevelLogFilterStrategy).FullName);

        /// <summary>
        /// <see cref="ILogFilterStrategy.ShouldLog"/>
        /// </summary>
        public virtual bool ShouldLog(LoggingEvent loggingEvent)
        {
            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(@"[ShouldLog] called");
            }

            var aReturnValue = false;

            if (this.ShouldLogByLevel(loggingEvent))
            {
                var aLoggingEventWrapper = new LoggingEventWrapper(loggingEvent);

                aReturnValue = this.ShouldLogByUniqueness(aLoggingEventWrapper);
            }

            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(string.Format(@"[ShouldLog] returning {0}", aReturnValue));
            }

            return aReturnValue;
        }

        /// <summary>
        /// Determines if the <paramref name="loggingEvent"/> should be logged by <see cref="LoggingEvent.Level"/>.
        /// </summary>
        /// <param name="loggingEvent"></param>
        /// <returns>
        /// true if message should be logged by <see cref="LoggingEvent.Level"/> otherwise false.
        /// </returns>
        protected virtual bool ShouldLogByLevel(LoggingEvent loggingEvent)
        {
            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(@"[ShouldLogByLevel] called");
            }

            var aReturnValue = loggingEvent.Level >= Level.Warn;

            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(string.Format(@"[ShouldLogByLevel] returning {0} for {1} message", aReturnValue, loggingEvent.Level));
            }

            return aReturnValue;
        }

        /// <summary>
        /// Determines if the <paramref name="wrapper"/> should be logged by message uniqueness.
        /// </summary>
        /// <param name="wrapper"></param>
        /// <returns>
        /// true if message should be logged by uniqueness otherwise false.
        /// </returns>
        protected virtual bool ShouldLogByUniqueness(LoggingEventWrapper wrapper)
        {
            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(@"[ShouldLogByUniqueness] called");
            }

            var aReturnValue = false;

            // check if message is new
            if (!this.itsStorage.ContainsKey(wrapper))
            {
                // add message to storage
                this.itsStorage.Add(wrapper, wrapper);

                // set ready to log
                aReturnValue = true;
            }

            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(string.Format(@"[ShouldLogByUniqueness] returning {0} for {1}", aReturnValue, wrapper.LoggingEvent.RenderedMessage));
            }

            return aReturnValue;
        }
    }
}
