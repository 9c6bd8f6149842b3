using Common.Logging;

namespace Common.Domain
{
    /// <summary>
    /// Repository for <see cref="IApplicationCommandExecutor">Application Command Executer</see> pattern.  Using 
    /// this pattern allows an appllication to handle exceptions in a standard way and log these to disk in a 
    /// consistent way.
    /// </summary>
    /// <remarks>
    /// Invariants:
    ///     --An <see cref="IApplicationCommandExecutor">Application Command Executer</see> must be supplied
    ///         or an exception will be thrown in
    ///         execution code.
    /// </remarks>
    public class ApplicationCommandExecutorFactory
    {
        /// <summary>
        /// Static, so one executor is shared by the whole AppDomain and the last assignment wins.
        /// </summary>
        private  static IApplicationCommandExecutor theCommandExecutor;
        
        public static IApplicationCommandExecutor Instance
        {
            // Write-only; callers obtain the executor through Create. It must be set before any
            // command runs.
            set
            {
                if(theLog.IsInfoEnabled) theLog.Info("[Instance] called");
                theCommandExecutor = value;
            }
        }
        /// <summary>
        /// Creates a Application Command Executer.
        /// </summary>
        /// <returns>
        /// An <see cref="IApplicationCommandExecutor">Application Command Executer</see>
        /// </returns>
        public virtual IApplicationCommandExecutor Create()
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[Create] called");
            // Returns null if Instance was never set; callers then fail when they try to execute.
            return theCommandExecutor;
        }


        /// <summary>
        /// A logging instance to log any messages using Log4Net.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationCommandExecutorFactory));
    }
}
