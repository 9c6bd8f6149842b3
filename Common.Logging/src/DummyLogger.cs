namespace Common.Logging
{
  using System;

  /// <summary>
  /// No-op implementation of <see cref="ILog"/>.
  /// </summary>
  public class DummyLogger : ILog
  {
    /// <summary>
    /// Returns <c>false</c>.
    /// </summary>
    public virtual bool IsDebugEnabled
    {
      // All the Is...Enabled checks return false, so callers that guard on them skip building
      // messages at all.
      get { return false; }
    }

    /// <summary>
    /// Returns <c>false</c>.
    /// </summary>
    public virtual bool IsErrorEnabled
    {
      // The same as the other checks: always false, so guarded error output is skipped entirely.
      get { return false; }
    }

    /// <summary>
    /// Returns <c>false</c>.
    /// </summary>
    public virtual bool IsFatalEnabled
    {
      // Always false, so guarded fatal output is never built.
      get { return false; }
    }

    /// <summary>
    /// Returns <c>false</c>.
    /// </summary>
    public virtual bool IsInfoEnabled
    {
      // Always false, so guarded info output is never built.
      get { return false; }
    }

    /// <summary>
    /// Returns <c>false</c>.
    /// </summary>
    public virtual bool IsTraceEnabled
    {
      // Always false, so guarded trace output is never built.
      get { return false; }
    }

    /// <summary>
    /// Returns <c>false</c>.
    /// </summary>
    public virtual bool IsWarnEnabled
    {
      // Always false, so guarded warn output is never built.
      get { return false; }
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    public virtual void Debug(object message)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    public virtual void Debug(object message, Exception exception)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void DebugFormat(string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void DebugFormat(string format, object arg0)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void DebugFormat(string format, object arg0, object arg1)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="arg2">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void DebugFormat(string format, object arg0, object arg1, object arg2)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    /// <param name="provider">Not used.</param>
    public virtual void DebugFormat(IFormatProvider provider, string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    public virtual void Error(object message)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    public virtual void Error(object message, Exception exception)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">The message object.</param>
    /// <param name="sourceID">A string that identifies the source of the error.</param>
    /// <param name="summary">A string that represents a short summary of the problem.</param>
    /// <param name="severity">Determines the severity of the error.</param>
    public virtual void Error(object message, string sourceID, string summary, MessageSeverity severity)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">The message object.</param>
    /// <param name="exception">An <see cref="Exception"/> object that represents the error that has occurred.</param>
    /// <param name="sourceID">A string that identifies the source of the error.</param>
    /// <param name="summary">A string that represents a short summary of the problem.</param>
    /// <param name="severity">Determines the severity of the error.</param>
    public virtual void Error(object message, Exception exception, string sourceID, string summary, MessageSeverity severity)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void ErrorFormat(string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="exception">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void ErrorFormat(Exception exception, string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void ErrorFormat(string format, object arg0)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void ErrorFormat(string format, object arg0, object arg1)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="arg2">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void ErrorFormat(string format, object arg0, object arg1, object arg2)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    /// <param name="provider">Not used.</param>
    public virtual void ErrorFormat(IFormatProvider provider, string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    public virtual void Fatal(object message)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    public virtual void Fatal(object message, Exception exception)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void FatalFormat(string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void FatalFormat(string format, object arg0)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void FatalFormat(string format, object arg0, object arg1)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="arg2">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void FatalFormat(string format, object arg0, object arg1, object arg2)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    /// <param name="provider">Not used.</param>
    public virtual void FatalFormat(IFormatProvider provider, string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    public virtual void Info(object message)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    public virtual void Info(object message, Exception exception)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void InfoFormat(string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void InfoFormat(string format, object arg0)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void InfoFormat(string format, object arg0, object arg1)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="arg2">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void InfoFormat(string format, object arg0, object arg1, object arg2)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    /// <param name="provider">Not used.</param>
    public virtual void InfoFormat(IFormatProvider provider, string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    public virtual void Trace(object message)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    public virtual void Trace(object message, Exception exception)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void TraceFormat(string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void TraceFormat(string format, object arg0)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void TraceFormat(string format, object arg0, object arg1)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="arg2">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void TraceFormat(string format, object arg0, object arg1, object arg2)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    /// <param name="provider">Not used.</param>
    public virtual void TraceFormat(IFormatProvider provider, string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    public virtual void Warn(object message)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    public virtual void Warn(object message, Exception exception)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">The specified message.</param>
    /// <param name="sourceID"></param>
    /// <param name="summary"></param>
    /// <param name="severity"></param>
    public virtual void Warn(object message, string sourceID, string summary, MessageSeverity severity)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="message">Not used.</param>
    /// <param name="exception">Not used.</param>
    /// <param name="sourceID">Not used.</param>
    /// <param name="summary">Not used.</param>
    /// <param name="severity">Not used.</param>
    public virtual void Warn(object message, Exception exception, string sourceID, string summary, MessageSeverity severity)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="format">Not used.</param>
    /// <param name="args">Not used.</param>
    public virtual void WarnFormat(string format, params object[] args)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void WarnFormat(string format, object arg0)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void WarnFormat(string format, object arg0, object arg1)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="arg0">Not used.</param>
    /// <param name="arg1">Not used.</param>
    /// <param name="arg2">Not used.</param>
    /// <param name="format">Not used.</param>
    public virtual void WarnFormat(string format, object arg0, object arg1, object arg2)
    {
    }

    /// <summary>
    /// Does nothing.
    /// </summary>
    /// <param name="args">Not used.</param>
    /// <param name="format">Not used.</param>
    /// <param name="provider">Not used.</param>
    public virtual void WarnFormat(IFormatProvider provider, string format, params object[] args)
    {
    }
  }
}
