namespace Common.Logging.Log4Net
{
    using System;
    using System.IO;
    using log4net.Repository;

    /// <summary>
    /// Logger manager over Apache Log4Net: hands out <see cref="Logger"/> instances and tells them
    /// when the log4net configuration has changed.
    /// </summary>
    /// <remarks>
    /// Named by the <c>Common.Logging.LoggerManager</c> application setting of
    /// <see cref="Common.Logging.LoggerManager"/> as
    /// <c>Common.Logging.Log4Net.LoggerManager, Common.Logging.Log4Net</c>.
    /// </remarks>
    public class LoggerManager : ILoggerManager
    {
        /// <summary>
        /// The instance whose <see cref="LoggingChanged"/> event the loggers listen to.
        /// </summary>
        private static readonly LoggerManager theInstance = new LoggerManager();

        /// <summary>
        /// Initializes a new instance of the <see cref="LoggerManager"/> class, listening to the
        /// configuration changes of log4net's repository.
        /// </summary>
        public LoggerManager()
        {
            Repository.ConfigurationChanged += OnRepositoryConfigurationChanged;
        }

        /// <summary>
        /// Raised when the log4net configuration has changed.
        /// </summary>
        public event Action LoggingChanged;

        /// <summary>
        /// Gets the instance shared by all loggers.
        /// </summary>
        public static LoggerManager Instance
        {
            get { return theInstance; }
        }

        /// <summary>
        /// Gets log4net's repository.
        /// </summary>
        protected virtual ILoggerRepository Repository
        {
            get { return log4net.LogManager.GetRepository(typeof(LoggerManager).Assembly); }
        }

        /// <summary>
        /// Configures log4net with the XML configuration read from <paramref name="configuration"/>.
        /// </summary>
        /// <param name="configuration">The log4net XML configuration.</param>
        public virtual void Configure(Stream configuration)
        {
            log4net.Config.XmlConfigurator.Configure(Repository, configuration);
        }

        /// <summary>
        /// Gets a <see cref="Logger"/> over the log4net logger of the type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The logger.</returns>
        public virtual ILog GetLogger(Type type)
        {
            return new Logger(log4net.LogManager.GetLogger(type));
        }

        /// <summary>
        /// Gets a <see cref="Logger"/> over the log4net logger of the name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The logger.</returns>
        public virtual ILog GetLogger(string name)
        {
            return new Logger(log4net.LogManager.GetLogger(typeof(LoggerManager).Assembly, name));
        }

        /// <summary>
        /// Raises <see cref="LoggingChanged"/> when log4net's configuration has changed.
        /// </summary>
        /// <param name="sender">The repository.</param>
        /// <param name="e">The event arguments.</param>
        protected virtual void OnRepositoryConfigurationChanged(object sender, EventArgs e)
        {
            Action handler = LoggingChanged;
            if (!ReferenceEquals(handler, null)) handler();
        }
    }
}
