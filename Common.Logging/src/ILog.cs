namespace Common.Logging
{
  using System;

  /// <summary>
  /// A logger: the interface through which the project logs, whatever backend the
  /// <see cref="LoggerManager"/> hands out.
  /// </summary>
  public interface ILog
  {
    /// <summary>
    /// Gets whether debug messages are logged.
    /// </summary>
    bool IsDebugEnabled { get; }

    /// <summary>
    /// Gets whether error messages are logged.
    /// </summary>
    bool IsErrorEnabled { get; }

    /// <summary>
    /// Gets whether fatal messages are logged.
    /// </summary>
    bool IsFatalEnabled { get; }

    /// <summary>
    /// Gets whether info messages are logged.
    /// </summary>
    bool IsInfoEnabled { get; }

    /// <summary>
    /// Gets whether trace messages are logged.
    /// </summary>
    bool IsTraceEnabled { get; }

    /// <summary>
    /// Gets whether warn messages are logged.
    /// </summary>
    bool IsWarnEnabled { get; }

    /// <summary>
    /// Logs a debug message.
    /// </summary>
    void Debug(object message);

    /// <summary>
    /// Logs a debug message.
    /// </summary>
    void Debug(object message, Exception exception);

    /// <summary>
    /// Logs a formatted debug message.
    /// </summary>
    void DebugFormat(string format, params object[] args);

    /// <summary>
    /// Logs a formatted debug message.
    /// </summary>
    void DebugFormat(string format, object arg0);

    /// <summary>
    /// Logs a formatted debug message.
    /// </summary>
    void DebugFormat(string format, object arg0, object arg1);

    /// <summary>
    /// Logs a formatted debug message.
    /// </summary>
    void DebugFormat(string format, object arg0, object arg1, object arg2);

    /// <summary>
    /// Logs a formatted debug message.
    /// </summary>
    void DebugFormat(IFormatProvider provider, string format, params object[] args);

    /// <summary>
    /// Logs a error message.
    /// </summary>
    void Error(object message);

    /// <summary>
    /// Logs a error message.
    /// </summary>
    void Error(object message, Exception exception);

    /// <summary>
    /// Logs a error message.
    /// </summary>
    void Error(object message, string sourceID, string summary, MessageSeverity severity);

    /// <summary>
    /// Logs a error message.
    /// </summary>
    void Error(object message, Exception exception, string sourceID, string summary, MessageSeverity severity);

    /// <summary>
    /// Logs a formatted error message.
    /// </summary>
    void ErrorFormat(string format, params object[] args);

    /// <summary>
    /// Logs a formatted error message.
    /// </summary>
    void ErrorFormat(Exception exception, string format, params object[] args);

    /// <summary>
    /// Logs a formatted error message.
    /// </summary>
    void ErrorFormat(string format, object arg0);

    /// <summary>
    /// Logs a formatted error message.
    /// </summary>
    void ErrorFormat(string format, object arg0, object arg1);

    /// <summary>
    /// Logs a formatted error message.
    /// </summary>
    void ErrorFormat(string format, object arg0, object arg1, object arg2);

    /// <summary>
    /// Logs a formatted error message.
    /// </summary>
    void ErrorFormat(IFormatProvider provider, string format, params object[] args);

    /// <summary>
    /// Logs a fatal message.
    /// </summary>
    void Fatal(object message);

    /// <summary>
    /// Logs a fatal message.
    /// </summary>
    void Fatal(object message, Exception exception);

    /// <summary>
    /// Logs a formatted fatal message.
    /// </summary>
    void FatalFormat(string format, params object[] args);

    /// <summary>
    /// Logs a formatted fatal message.
    /// </summary>
    void FatalFormat(string format, object arg0);

    /// <summary>
    /// Logs a formatted fatal message.
    /// </summary>
    void FatalFormat(string format, object arg0, object arg1);

    /// <summary>
    /// Logs a formatted fatal message.
    /// </summary>
    void FatalFormat(string format, object arg0, object arg1, object arg2);

    /// <summary>
    /// Logs a formatted fatal message.
    /// </summary>
    void FatalFormat(IFormatProvider provider, string format, params object[] args);

    /// <summary>
    /// Logs a info message.
    /// </summary>
    void Info(object message);

    /// <summary>
    /// Logs a info message.
    /// </summary>
    void Info(object message, Exception exception);

    /// <summary>
    /// Logs a formatted info message.
    /// </summary>
    void InfoFormat(string format, params object[] args);

    /// <summary>
    /// Logs a formatted info message.
    /// </summary>
    void InfoFormat(string format, object arg0);

    /// <summary>
    /// Logs a formatted info message.
    /// </summary>
    void InfoFormat(string format, object arg0, object arg1);

    /// <summary>
    /// Logs a formatted info message.
    /// </summary>
    void InfoFormat(string format, object arg0, object arg1, object arg2);

    /// <summary>
    /// Logs a formatted info message.
    /// </summary>
    void InfoFormat(IFormatProvider provider, string format, params object[] args);

    /// <summary>
    /// Logs a trace message.
    /// </summary>
    void Trace(object message);

    /// <summary>
    /// Logs a trace message.
    /// </summary>
    void Trace(object message, Exception exception);

    /// <summary>
    /// Logs a formatted trace message.
    /// </summary>
    void TraceFormat(string format, params object[] args);

    /// <summary>
    /// Logs a formatted trace message.
    /// </summary>
    void TraceFormat(string format, object arg0);

    /// <summary>
    /// Logs a formatted trace message.
    /// </summary>
    void TraceFormat(string format, object arg0, object arg1);

    /// <summary>
    /// Logs a formatted trace message.
    /// </summary>
    void TraceFormat(string format, object arg0, object arg1, object arg2);

    /// <summary>
    /// Logs a formatted trace message.
    /// </summary>
    void TraceFormat(IFormatProvider provider, string format, params object[] args);

    /// <summary>
    /// Logs a warn message.
    /// </summary>
    void Warn(object message);

    /// <summary>
    /// Logs a warn message.
    /// </summary>
    void Warn(object message, Exception exception);

    /// <summary>
    /// Logs a warn message.
    /// </summary>
    void Warn(object message, string sourceID, string summary, MessageSeverity severity);

    /// <summary>
    /// Logs a warn message.
    /// </summary>
    void Warn(object message, Exception exception, string sourceID, string summary, MessageSeverity severity);

    /// <summary>
    /// Logs a formatted warn message.
    /// </summary>
    void WarnFormat(string format, params object[] args);

    /// <summary>
    /// Logs a formatted warn message.
    /// </summary>
    void WarnFormat(string format, object arg0);

    /// <summary>
    /// Logs a formatted warn message.
    /// </summary>
    void WarnFormat(string format, object arg0, object arg1);

    /// <summary>
    /// Logs a formatted warn message.
    /// </summary>
    void WarnFormat(string format, object arg0, object arg1, object arg2);

    /// <summary>
    /// Logs a formatted warn message.
    /// </summary>
    void WarnFormat(IFormatProvider provider, string format, params object[] args);
  }
}
