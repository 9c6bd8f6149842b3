namespace Logging.Remote
{
    using System;
    using System.Diagnostics;
    using log4net.Core;

    /// <summary>
    /// Only logs:
    /// <list type="bullet">
    /// <item><description>every <see cref="LoggingEvent"/> from Common.WindowsService.WindowsServiceBase logger with an Info log level or above;</description></item>
    /// <item><description>unique messages with a <see cref="LoggingEvent.Level"/> of <see cref="Level.Warn"/> or above, otherwise.</description></item>
    /// </list>
    /// </summary>
    [Serializable]
    public class UniqueServiceInfoAndAnyWarnOrAboveLevelLogFilterStrategy : UniqueWarnAndAboveLevelLogFilterStrategy
    {
        private static TraceSwitch theTraceSwitch = new TraceSwitch(typeof(UniqueServiceInfoAndAnyWarnOrAboveLevelLogFilterStrategy).FullName, typeof(UniqueServiceInfoAndAnyWarnOrAboveLevelLogFilterStrategy).FullName);

        /// <summary>
        /// Returns:
        /// <list type="bullet">
        /// <item><description>true for every <see cref="LoggingEvent"/> from Common.WindowsService.WindowsServiceBase logger with an Info log level or above;</description></item>
        /// <item><description>false otherwise.</description></item>
        /// </list>
        /// </summary>
        protected virtual bool IsServiceInformation(LoggingEvent loggingEvent)
        {
            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(@"[IsServiceInformation] called");
            }

            return this.IsServiceMessage(loggingEvent) && loggingEvent.Level >= Level.Info;
        }

        /// <summary>
        /// Returns:
        /// <list type="bullet">
        /// <item><description>true for every <see cref="LoggingEvent"/> from Common.WindowsService.WindowsServiceBase logger;</description></item>
        /// <item><description>false otherwise.</description></item>
        /// </list>
        /// </summary>
        protected virtual bool IsServiceMessage(LoggingEvent loggingEvent)
        {
            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(@"[IsServiceMessage] called");
            }

            var aReturnValue = object.Equals(loggingEvent.LoggerName, @"Common.WindowsService.WindowsServiceBase");

            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(string.Format(@"[IsServiceMessage] returning {0} for {1} logger", aReturnValue, loggingEvent.LoggerName));
            }

            return aReturnValue;
        }

        /// <summary>
        /// Returns:
        /// <list type="bullet">
        /// <item><description>true for every <see cref="LoggingEvent"/> from Common.WindowsService.WindowsServiceBase logger with an Info log level or above;</description></item>
        /// <item><description>result of the base <see cref="UniqueWarnAndAboveLevelLogFilterStrategy.ShouldLogByLevel"/> otherwise.</description></item>
        /// </list>
        /// </summary>
        protected override bool ShouldLogByLevel(LoggingEvent loggingEvent)
        {
            if (theTraceSwitch.TraceVerbose)
            {
                Trace.WriteLine(@"[ShouldLogByLevel] called");
            }

            return this.IsServiceInformation(loggingEvent) || base.ShouldLogByLevel(loggingEvent);
        }
    }
}
