namespace Common.Logging
{
  using System;
  using System.Configuration;
  using System.Diagnostics;
  using System.IO;

  /// <summary>
  /// Provides a framework for concrete logger managers.
  /// </summary>
  /// <remarks>
  /// <para>
  /// This class provides the framework for concrete logger managers by defaulting
  /// to an instance of <see cref="DummyLoggerManager"/> when the application
  /// configuration files lacks an <c>appSettings</c> element that contains a <c>Common.Logging.LoggerManager</c> element.
  /// </para>
  /// </remarks>
  /// <example>
  /// <code>
  /// <![CDATA[
  /// <?xml version="1.0" encoding="utf-8" ?>
  /// <configuration>
  ///   <appSettings>
  ///     <add key="Common.Logging.LoggerManager" value="Common.Logging.Log4Net.LoggerManager, Common.Logging.Log4Net"/>
  ///   </appSettings>
  /// </configuration>
  /// ]]>
  /// </code>
  /// </example>
  /// <see cref="DummyLoggerManager"/>
  [Serializable]
  public class LoggerManager : ILoggerManager
  {
    /// <summary>
    /// Static, so every LoggerManager instance shares one backend, and it is set by whichever
    /// instance initializes first.
    /// </summary>
    private static ILoggerManager theConfiguredLoggerManager;
    /// <summary>
    /// One switch shared by all instances, configured by this type's full name.
    /// </summary>
    private static TraceSwitch theTraceSwitch = new TraceSwitch(typeof(LoggerManager).FullName, typeof(LoggerManager).FullName);

    /// <summary>
    /// Initializes a new instance of the <see cref="LoggerManager"/> class.
    /// </summary>
    public LoggerManager()
    {
      if(theTraceSwitch.TraceVerbose) Trace.WriteLine("[LoggerManager] called");

      // Initialize returns at once if a backend is already set, so building a new manager is cheap
      // after the first one.
      Initialize();
    }

    /// <summary>
    /// Configures the current instance of the configured logging subsystem.
    /// </summary>
    /// <param name="configuration">The configuration option for the logging subsystem.</param>
    public virtual void Configure(Stream configuration)
    {
      if(theTraceSwitch.TraceVerbose) Trace.WriteLine("[Configure] called");

      // Passes the stream straight to the backend. How it is read depends on that backend.
      ConfiguredLoggerManager.Configure(configuration);
    }

    /// <summary>
    /// Gets a <see cref="ILog"/> by type.
    /// </summary>
    /// <param name="type">The type.</param>
    /// <returns>An instance of <see cref="ILog"/> with the given name.</returns>
    public virtual ILog GetLogger(Type type)
    {
      return ConfiguredLoggerManager.GetLogger(type);
    }

    /// <summary>
    /// Gets a <see cref="ILog"/> by name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>An instance of <see cref="ILog"/> with the given name.</returns>
    public virtual ILog GetLogger(string name)
    {
      return ConfiguredLoggerManager.GetLogger(name);
    }

    /// <summary>
    /// Get/sets the target logger manager to provide loggers for this
    /// logger manager.
    /// </summary>
    /// <remarks>
    /// This allows an existing logger manager instance that is configured
    /// and ready for use to be provided to this <see cref="LoggerManager"/>.
    /// </remarks>
    /// <value>An instance of type <see cref="ILoggerManager"/>.</value>
    protected virtual ILoggerManager ConfiguredLoggerManager
    {
      get { return theConfiguredLoggerManager; }
      // Setting this replaces the backend for all LoggerManager instances, since the field it
      // writes is static.
      set { theConfiguredLoggerManager = value; }
    }

    /// <summary>
    /// Gets the trace switch to use when logging messages related to this logger manager.
    /// </summary>
    protected virtual TraceSwitch TraceSwitch
    {
      get { return theTraceSwitch; }
    }

    /// <summary>
    /// Gets the configured logger manager setting.
    /// </summary>
    /// <seealso cref="GetConfiguredLoggerManagerSetting"/>
    /// <returns>The current setting value of the configured logger manager.</returns>
    protected virtual string GetConfiguredLoggerManagerSetting()
    {
      if(TraceSwitch.TraceVerbose) Trace.WriteLine("[GetConfiguredLoggerManager] called");

      // Missing setting gives null, which validation turns into the fallback path.
      return ConfigurationManager.AppSettings["Common.Logging.LoggerManager"];
    }

    /// <summary>
    /// Initializes this instance on first usage.
    /// </summary>
    protected virtual void Initialize()
    {
      try
      {
        if(TraceSwitch.TraceVerbose) Trace.WriteLine("[Initialize] called");

        // This check and the assignment after it are not locked, so threads racing here may each
        // create a backend and the last one wins.
        if(!ReferenceEquals(ConfiguredLoggerManager, null)) return;

        string configuredLoggerManagerSetting = GetConfiguredLoggerManagerSetting();

        // Validation throws on a missing value on purpose, so that the catch installs the silent
        // fallback.
        ValidateConfiguredLoggerManagerSetting(configuredLoggerManagerSetting);
        InitializeConfiguredLoggerManager(configuredLoggerManagerSetting);
      }
      catch(Exception ex)
      {
        // Goes to System.Diagnostics trace because no logger exists yet. Any error, including a
        // bad type name, ends in the silent backend.
        Trace.WriteLine(string.Format("[Initialize] {0}", ex));

        // If creating this fallback also fails, the exception escapes the constructor.
        InitializeConfiguredLoggerManager(typeof(DummyLoggerManager).FullName);
      }
    }

    /// <summary>
    /// Initializes the configured logger manager.
    /// </summary>
    /// <param name="configuredLoggerManager">The type for the configured configured logger manager.</param>
    protected virtual void InitializeConfiguredLoggerManager(string configuredLoggerManager)
    {
      if(TraceSwitch.TraceVerbose) Trace.WriteLine("[InitializeConfiguredLoggerManager] called");

      if(TraceSwitch.TraceInfo) Trace.WriteLine(string.Format("[InitializeConfiguredLoggerManager] setting configured logger manager to {0}", configuredLoggerManager));

      // The value is an assembly-qualified type name such as "Ns.Type, Assembly". The true
      // argument makes an unknown type throw instead of returning null, and the type must have a
      // public parameterless constructor.
      theConfiguredLoggerManager = (ILoggerManager)Activator.CreateInstance(Type.GetType(configuredLoggerManager, true));
    }

    /// <summary>
    /// Validates the configured logger manager <c>appSettings</c> setting.
    /// </summary>
    /// <param name="configuredLoggerManagerSetting">The configured logger manager setting.</param>
    protected virtual void ValidateConfiguredLoggerManagerSetting(string configuredLoggerManagerSetting)
    {
      if(TraceSwitch.TraceVerbose) Trace.WriteLine("[ValidateConfiguredLoggerManagerSetting] called");

      // The warning is traced only when that level is enabled, but the throw below always happens.
      if(TraceSwitch.TraceWarning && string.IsNullOrEmpty(configuredLoggerManagerSetting))
        Trace.WriteLine("[ValidateConfiguredLoggerManagerSetting] missing application setting: Common.Logging.LoggerManager");

      if(string.IsNullOrEmpty(configuredLoggerManagerSetting))
        throw new Exception("configuredLoggerManagerSetting cannot be null or empty");
    }
  }
}
