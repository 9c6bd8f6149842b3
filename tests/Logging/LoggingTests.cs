/*
 * Tests Common.Logging on top of log4net. MemoryLog rebuilds the shared log4net repository with
 * one memory appender, so a test can read back exactly the events it logged. The tests cover the
 * logger manager, filter strategies, level setters, an exception filter, config section lookup and
 * trace listeners. log4net configuration is process-wide, so each test that logs first calls
 * MemoryLog.Configure or ResetConfiguration instead of relying on what another test left. One test
 * runs in a separate AppDomain to see the manager without its appSetting.
 */
namespace Tests.Logging
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Text;
  using Common.Logging;
  using Common.Logging.Log4Net;
  using log4net.Appender;
  using log4net.Core;
  using log4net.Repository.Hierarchy;
  using Xunit;
  using LoggerManager = Common.Logging.LoggerManager;

  /// <summary>
  /// Configures log4net, through the project's logger manager, with one memory appender.
  /// </summary>
  public static class MemoryLog
  {
    /// <summary>
    /// The level text goes straight into the root element, so it must be a level name log4net
    /// knows, such as ALL, WARN or OFF. The earlier configuration is reset first so no appender
    /// from a previous call remains. The XML is then applied through the project's manager, and the
    /// new appender is fetched from the root logger by its name.
    /// </summary>
    public static MemoryAppender Configure(string level = "ALL")
    {
      string xml = "<log4net><appender name=\"mem\" type=\"log4net.Appender.MemoryAppender\" />" +
                   "<root><level value=\"" + level + "\" /><appender-ref ref=\"mem\" /></root></log4net>";
      log4net.LogManager.ResetConfiguration();
      new LoggerManager().Configure(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
      return (MemoryAppender)((Hierarchy)log4net.LogManager.GetRepository()).Root.GetAppender("mem");
    }

    public static string[] Messages(MemoryAppender appender)
    {
      // RenderedMessage is the message with its format arguments filled in.
      return appender.GetEvents().Select(e => e.RenderedMessage).ToArray();
    }
  }

  public class LoggingTests
  {
    /// <summary>The appSetting names the log4net manager; a logger made before configuration logs once configured.</summary>
    [Fact]
    public void LoggerFromTheConfiguredManagerLogsThroughLog4NetOnceConfigured()
    {
      // With log4net reset to no configuration, the logger still exists but reports info as off.
      // The same object reports it on after Configure, so a logger may be made before
      // configuration.
      log4net.LogManager.ResetConfiguration();
      ILog log = new LoggerManager().GetLogger(typeof(LoggingTests));
      Assert.IsType<Common.Logging.Log4Net.Logger>(log);
      Assert.False(log.IsInfoEnabled);

      MemoryAppender appender = MemoryLog.Configure();
      Assert.True(log.IsInfoEnabled);
      log.InfoFormat("hello {0}", "log4net");
      log.Error("failed", new InvalidOperationException("boom"));

      // Events come back in logging order: index 0 is the InfoFormat call and index 1 the Error
      // call with its exception.
      LoggingEvent[] events = appender.GetEvents();
      Assert.Equal("hello log4net", events[0].RenderedMessage);
      Assert.Equal(Level.Error, events[1].Level);
      Assert.IsType<InvalidOperationException>(events[1].ExceptionObject);
    }

    /// <summary>Without the appSetting every logger is a DummyLogger.</summary>
    [Fact]
    public void WithoutTheSettingTheDummyLoggerIsUsed()
    {
      AppDomainSetup setup = new AppDomainSetup();
      setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
      // The config path points to a file that does not exist, so the new domain has no
      // appSettings. It shares the base directory so it can load these assemblies.
      setup.ConfigurationFile = Path.Combine(Path.GetTempPath(), "no-such-settings.config");
      AppDomain domain = AppDomain.CreateDomain("no settings", null, setup);
      try
      {
        // The callback runs inside the other domain, so its answer comes back through SetData and
        // GetData as a type name string.
        domain.DoCallBack(RecordLoggerType);
        Assert.Equal(typeof(DummyLogger).FullName, domain.GetData("logger"));
      }
      finally
      {
        AppDomain.Unload(domain);
      }
    }

    private static void RecordLoggerType()
    {
      AppDomain.CurrentDomain.SetData("logger", new LoggerManager().GetLogger("any").GetType().FullName);
    }

    /// <summary>Unique, composite and matching-string strategies over log4net events.</summary>
    [Fact]
    public void FilterStrategiesDecideWhichEventsAreLogged()
    {
      // sql and sqlAgain carry the same exception text under different messages; timeout has no
      // exception, so only its message can match.
      ILoggingEvent sql = Event("query failed", new Exception("System.Data.SqlClient.SqlException: deadlock"));
      ILoggingEvent sqlAgain = Event("other text", new Exception("System.Data.SqlClient.SqlException: deadlock"));
      ILoggingEvent timeout = Event("Timeout while reading", null);

      UniqueLogFilterStrategy unique = new UniqueLogFilterStrategy();
      // The strategy remembers what it let through. A new event with sql's message and exception
      // is refused, and Clear forgets it so sql passes again.
      Assert.True(unique.ShouldLog(sql));
      Assert.False(unique.ShouldLog(Event("query failed", new Exception("System.Data.SqlClient.SqlException: deadlock"))));
      unique.Clear();
      Assert.True(unique.ShouldLog(sql));

      // This variant leaves the message out of the comparison, so sqlAgain counts as a repeat of
      // sql.
      UniqueLogFilterStrategyThatDisregardsMessage disregardingMessage = new UniqueLogFilterStrategyThatDisregardsMessage();
      Assert.True(disregardingMessage.ShouldLog(sql));
      Assert.False(disregardingMessage.ShouldLog(sqlAgain));

      CompositeLogFilterStrategy composite = new CompositeLogFilterStrategy();
      composite.Add(new ShouldLogSqlExceptionLogFilterStrategy());
      composite.Add(new ShouldNotLogIfMessageContentsContainStringLogFilterStrategy(new ListFromXmlCreator().Create("<items><item>Timeout</item></items>")));
      // By default every strategy must agree. sql passes both the SQL-exception strategy and the
      // 'Timeout' message filter, while timeout fails the message filter.
      Assert.True(composite.ShouldLog(sql));
      Assert.False(composite.ShouldLog(timeout));
      composite.Add(new ShouldNotLogIfExceptionContentsContainStringLogFilterStrategy(new List<string> { "deadlock" }));
      // The 'deadlock' exception filter rejects sql. With DoAllStrategiesHaveToReturnTrueToLog
      // off, one yes is enough, so sql is logged again.
      Assert.False(composite.ShouldLog(sql));
      composite.DoAllStrategiesHaveToReturnTrueToLog = false;
      Assert.True(composite.ShouldLog(sql));

      // Malformed XML gives an empty list rather than an exception.
      Assert.Empty(new ListFromXmlCreator().Create("<items><item>unclosed"));
    }

    private static ILoggingEvent Event(string message, Exception exception)
    {
      return new LoggingEventWrapper(new LoggingEvent(typeof(LoggingTests), log4net.LogManager.GetRepository(), "test", Level.Warn, message, exception));
    }

    /// <summary>Level setters change existing loggers at run time and reset them.</summary>
    [Fact]
    public void LogLevelSettersChangeLevelsAtRunTime()
    {
      MemoryLog.Configure();
      ILog log = new LoggerManager().GetLogger("Tests.LevelSetter");
      ILog other = new LoggerManager().GetLogger("Tests.Other");

      ILogLevelSetter warn = new WarnLogLevelSetter();
      // The setter raises existing loggers to warn, so info goes off; Reset brings back the ALL
      // level from Configure.
      warn.Set();
      Assert.False(log.IsInfoEnabled);
      Assert.True(log.IsWarnEnabled);
      warn.Reset();
      Assert.True(log.IsInfoEnabled);

      // Only the named logger changes: Tests.LevelSetter goes to Error, while Tests.Other still
      // has debug on.
      ILogLevelSetter typeSpecific = new TypeSpecificLogLevelSetter(Level.Error, "Tests.LevelSetter");
      typeSpecific.Set();
      Assert.False(log.IsWarnEnabled);
      Assert.True(other.IsDebugEnabled);
    }

    /// <summary>ExceptionMatchFilter decides on the exception text; ConfigurationSectionInformation finds a section's file.</summary>
    [Fact]
    public void ExceptionMatchFilterAndSectionInformation()
    {
      ExceptionMatchFilter filter = new ExceptionMatchFilter();
      filter.StringToMatch = "Timeout";
      // With AcceptOnMatch off, a match in the exception text denies the event. No match, or no
      // exception at all, gives Neutral so later filters decide.
      filter.AcceptOnMatch = false;
      filter.ActivateOptions();
      Assert.Equal(log4net.Filter.FilterDecision.Deny, filter.Decide(RawEvent(new TimeoutException("Timeout reading"))));
      Assert.Equal(log4net.Filter.FilterDecision.Neutral, filter.Decide(RawEvent(new IOException("disk"))));
      Assert.Equal(log4net.Filter.FilterDecision.Neutral, filter.Decide(RawEvent(null)));

      filter.RegexToMatch = "dis[ck]";
      filter.AcceptOnMatch = true;
      // ActivateOptions is called again after the options change, as log4net option handlers
      // expect. The regex dis[ck] matches 'disk' and now accepts.
      filter.ActivateOptions();
      Assert.Equal(log4net.Filter.FilterDecision.Accept, filter.Decide(RawEvent(new IOException("disk"))));

      // A section kept in the main config file reports that file's name. A section that is not
      // there reports its own name with .config added.
      Assert.Equal(Path.GetFileName(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile), new ConfigurationSectionInformation("log4net").ConfigSource);
      Assert.Equal("missing.config", new ConfigurationSectionInformation("missing").ConfigSource);
    }

    private static LoggingEvent RawEvent(Exception exception)
    {
      return new LoggingEvent(typeof(LoggingTests), log4net.LogManager.GetRepository(), "test", Level.Error, "message", exception);
    }

    /// <summary>Trace output goes to a text file or into the log; call stacks and host name.</summary>
    [Fact]
    public void TraceOutputReachesFileAndLog()
    {
      string path = Path.Combine(Path.GetTempPath(), "trace-" + Guid.NewGuid() + ".log");
      // The listener's path expands %TRACE_TEST_FILE% from the environment, so the variable is set
      // first.
      Environment.SetEnvironmentVariable("TRACE_TEST_FILE", path);
      using (TextTraceListener listener = new TextTraceListener("%TRACE_TEST_FILE%"))
      {
        listener.IndentSize = 2;
        listener.IndentLevel = 1;
        listener.WriteLine("first");
        listener.Write("second");
        listener.Flush();
      }
      // IndentSize 2 at IndentLevel 1 puts two spaces before each line. WriteLine ends its line,
      // and Write starts a new indented one with no line break after it.
      Assert.Equal("  first" + Environment.NewLine + "  second", File.ReadAllText(path));
      File.Delete(path);

      MemoryAppender appender = MemoryLog.Configure();
      TraceListenerLogger toLog = new TraceListenerLogger("to log");
      Trace.Listeners.Add(toLog);
      try
      {
        Trace.WriteLine("through the trace");
      }
      finally
      {
        // Trace.Listeners is process-wide, so the listener is removed in finally or it would go on
        // sending other tests' trace output into the log.
        Trace.Listeners.Remove(toLog);
      }
      Assert.Contains("through the trace", MemoryLog.Messages(appender));

      // The returned stack includes the name of the calling test method.
      Assert.Contains("TraceOutputReachesFileAndLog", LoggingHelper.GetCallStack());
      Assert.False(string.IsNullOrEmpty(HostName.GetName()));
    }
  }
}
