namespace Common.Logging.Log4Net
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Log4Net logging adpater for Apache Log4Net.
    /// </summary>
    [Serializable]
    public class Logger
        : ILog
    {
        /// <summary>
        /// The log4net that this <see cref="Logger"/> implementation wraps.
        /// </summary>
        private log4net.ILog itsLog4NetLogger;

        /// <summary>
        /// Flags for determining log level enablement of this logger.
        /// </summary>
        private bool itsIsTraceEnabled, itsIsDebugEnabled, itsIsInfoEnabled, itsIsWarnEnabled, itsIsErrorEnabled, itsIsFatalEnabled;


        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="logger">The underlying log4net logger to wrap up.</param>
        /// <exception cref="ArgumentNullException">
        /// If <paramref name="logger"/> is null.
        /// </exception>
        public Logger( log4net.ILog logger )
        {
            // A null logger is rejected here because every member below dereferences the wrapped
            // logger without a further check.
            if( ReferenceEquals( logger, null ) )
            {
                throw new ArgumentNullException( "logger" );
            }

            // The wrapped logger must be set before the flags are read, since
            // InitializeLevelEnablements goes through the Log4NetLogger property.
            itsLog4NetLogger = logger;

            // The flags are cached once here and then only refreshed by
            // OnLoggingConfigurationChanged, so the Is*Enabled properties never query log4net
            // directly.
            InitializeLevelEnablements();

            // Subscribing to the manager's event keeps this instance reachable from
            // LoggerManager.Instance for as long as the manager lives, because no code shown ever
            // unsubscribes.
            LoggerManager.Instance.LoggingChanged += OnLoggingConfigurationChanged;
        }


        /// <summary>
        /// Gets the flag indicating wether the debug logging level is enabled. 
        /// </summary>
        public virtual bool IsDebugEnabled
        {
            get
            {
                // This returns the flag cached at construction or at the last configuration
                // change, not a live query of log4net.
                return itsIsDebugEnabled;
            }
        }

        /// <summary>
        /// Gets the flag indicating wether the error logging level is enabled. 
        /// </summary>
        public virtual bool IsErrorEnabled
        {
            get
            {
                return itsIsErrorEnabled;
            }
        }

        /// <summary>
        /// Gets the flag indicating wether the fatal logging level is enabled. 
        /// </summary>
        public virtual bool IsFatalEnabled
        {
            get
            {
                return itsIsFatalEnabled;
            }
        }

        /// <summary>
        /// Gets the flag indicating wether the info logging level is enabled. 
        /// </summary>
        public virtual bool IsInfoEnabled
        {
            get
            {
                return itsIsInfoEnabled;
            }
        }

        /// <summary>
        /// Gets the flag indicating wether the trace logging level is enabled. 
        /// </summary>
        public virtual bool IsTraceEnabled
        {
            get
            {
                // The Trace flag is cached like the others, but log4net's ILog has no
                // IsTraceEnabled member, so it is read through IsEnabledFor with Level.Trace.
                return itsIsTraceEnabled;
            }
        }

        /// <summary>
        /// Gets the flag indicating wether the warn logging level is enabled. 
        /// </summary>
        public virtual bool IsWarnEnabled
        {
            get
            {
                return itsIsWarnEnabled;
            }
        }


        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Debug"/> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        public virtual void Debug( object message )
        {
            // Every logging call is wrapped so that a failure inside log4net never reaches the
            // caller; the failure is written to System.Diagnostics.Trace instead.
            try
            {
                Log4NetLogger.Debug( message );
            }
            catch( Exception E )
            {
                // Only the stack trace is written, not the exception message, so the trace output
                // shows where the failure happened but not why.
                System.Diagnostics.Trace.Write( "Log4NetLogger.Debug(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Debug"/> level inlcuding
        /// the stack trace of the <see cref="Exception"/> <paramref name="exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public virtual void Debug( object message, Exception exception )
        {
            try
            {
                Log4NetLogger.Debug( message, exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Debug(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Debug" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void DebugFormat( string format, params object[] args )
        {
            try
            {
                // The format string and arguments go to log4net unformatted, so a bad format
                // string fails inside log4net rather than in this call.
                Log4NetLogger.DebugFormat( format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.DebugFormat(string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Debug" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The argument to use in the format.</param>
        public virtual void DebugFormat( string format, object arg0 )
        {
            try
            {
                Log4NetLogger.DebugFormat( format, arg0 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.DebugFormat(string format, object arg0) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Debug" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        public virtual void DebugFormat( string format, object arg0, object arg1 )
        {
            try
            {
                Log4NetLogger.DebugFormat( format, arg0, arg1 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.DebugFormat(string format, object arg0, object arg1) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Debug" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        /// <param name="arg2">The third argument to use in the format.</param>
        public virtual void DebugFormat( string format, object arg0, object arg1, object arg2 )
        {
            try
            {
                Log4NetLogger.DebugFormat( format, arg0, arg1, arg2 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.DebugFormat(string format, object arg0, object arg1, object arg2) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Debug" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="provider">A <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void DebugFormat( IFormatProvider provider, string format, params object[] args )
        {
            try
            {
                Log4NetLogger.DebugFormat( provider, format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.DebugFormat(IFormatProvider provider, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Error"/> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        public virtual void Error( object message )
        {
            try
            {
                Log4NetLogger.Error( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Error(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Error"/> level inlcuding
        /// the stack trace of the <see cref="Exception"/> <paramref name="exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public virtual void Error( object message, Exception exception )
        {
            try
            {
                Log4NetLogger.Error( message, exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Error(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Logs a message and information regarding an <see cref="Exception"/> according to 
        /// the reliability metrics framework.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="sourceID">The source ID where the exception originates.</param>
        /// <param name="summary">A small summary of the event (usually the class and method where the exception occured).</param>
        /// <param name="severity">The severity of the event.</param>
        public virtual void Error( object message, string sourceID, string summary, MessageSeverity severity )
        {
            // The reliability overloads log at Error but attach the source, summary and severity
            // through MessagePropertyManager for the duration of the single call.
            try
            {
                // The properties are keyed on the message object itself, so they must be added
                // before logging for appenders to find them during the call.
                AddMessageProperties( message, sourceID, summary, severity );

                Log4NetLogger.Error( message );

                // This line is reached only when the log call succeeds. If log4net throws, control
                // jumps to the catch and the properties for this message stay registered.
                RemoveMessageProperties( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Error(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Logs a message and information regarding an <see cref="Exception"/> according to 
        /// the reliability metrics framework.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception object to log, including its stack trace.</param>
        /// <param name="id">The ID of the event (usually the class and method where the exception occured).</param>
        /// <param name="summary">A small summary of the event (usually the class and method where the exception occured).</param>
        /// <param name="severity">The severity of the event.</param>
        public virtual void Error( object message, Exception exception, string id, string summary, MessageSeverity severity )
        {
            try
            {
                // The id parameter takes the place of sourceID, so it appears as the prefix in the
                // "id: summary" property text.
                AddMessageProperties( message, id, summary, severity );

                Log4NetLogger.Error( message, exception );

                RemoveMessageProperties( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Error(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Error" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void ErrorFormat( string format, params object[] args )
        {
            try
            {
                Log4NetLogger.ErrorFormat( format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.ErrorFormat(string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Error" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void ErrorFormat( Exception exception, string format, params object[] args )
        {
            try
            {
                // log4net's ILog has no ErrorFormat overload that takes an exception, so the
                // message is formatted here and passed with the exception to Error. A bad format
                // string then throws here and is caught below.
                Log4NetLogger.Error( (object)string.Format( format, args ), exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.ErrorFormat(Exception exception, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Error" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The argument to use in the format.</param>
        public virtual void ErrorFormat( string format, object arg0 )
        {
            try
            {
                Log4NetLogger.ErrorFormat( format, arg0 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.ErrorFormat(string format, object arg0) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Error" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        public virtual void ErrorFormat( string format, object arg0, object arg1 )
        {
            try
            {
                Log4NetLogger.ErrorFormat( format, arg0, arg1 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.ErrorFormat(string format, object arg0, object arg1) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Error" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        /// <param name="arg2">The third argument to use in the format.</param>
        public virtual void ErrorFormat( string format, object arg0, object arg1, object arg2 )
        {
            try
            {
                Log4NetLogger.ErrorFormat( format, arg0, arg1, arg2 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.ErrorFormat(string format, object arg0, object arg1, object arg2) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Error" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="provider">A <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void ErrorFormat( IFormatProvider provider, string format, params object[] args )
        {
            try
            {
                Log4NetLogger.ErrorFormat( provider, format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.ErrorFormat(IFormatProvider provider, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Fatal"/> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        public virtual void Fatal( object message )
        {
            try
            {
                Log4NetLogger.Fatal( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Fatal(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Fatal"/> level including
        /// the stack trace of the <see cref="Exception"/> <paramref name="exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public virtual void Fatal( object message, Exception exception )
        {
            try
            {
                Log4NetLogger.Fatal( message, exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Fatal(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Fatal" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void FatalFormat( string format, params object[] args )
        {
            try
            {
                Log4NetLogger.FatalFormat( format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.FatalFormat(string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Fatal" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The argument to use in the format.</param>
        public virtual void FatalFormat( string format, object arg0 )
        {
            try
            {
                Log4NetLogger.FatalFormat( format, arg0 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.FatalFormat(string format, object arg0) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Fatal" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        public virtual void FatalFormat( string format, object arg0, object arg1 )
        {
            try
            {
                Log4NetLogger.FatalFormat( format, arg0, arg1 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.FatalFormat(string format, object arg0, object arg1) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Fatal" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        /// <param name="arg2">The third argument to use in the format.</param>
        public virtual void FatalFormat( string format, object arg0, object arg1, object arg2 )
        {
            try
            {
                Log4NetLogger.FatalFormat( format, arg0, arg1, arg2 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.FatalFormat(string format, object arg0, object arg1, object arg2) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Fatal" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="provider">A <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void FatalFormat( IFormatProvider provider, string format, params object[] args )
        {
            try
            {
                Log4NetLogger.FatalFormat( provider, format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.FatalFormat(IFormatProvider provider, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Info"/> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        public virtual void Info( object message )
        {
            try
            {
                Log4NetLogger.Info( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Info(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Info"/> level including
        /// the stack trace of the <see cref="Exception"/> <paramref name="exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public virtual void Info( object message, Exception exception )
        {
            try
            {
                Log4NetLogger.Info( message, exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Info(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Info" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void InfoFormat( string format, params object[] args )
        {
            try
            {
                Log4NetLogger.InfoFormat( format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.InfoFormat(string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Info" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The argument to use in the format.</param>
        public virtual void InfoFormat( string format, object arg0 )
        {
            try
            {
                Log4NetLogger.InfoFormat( format, arg0 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.InfoFormat(string format, object arg0) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Info" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        public virtual void InfoFormat( string format, object arg0, object arg1 )
        {
            try
            {
                Log4NetLogger.InfoFormat( format, arg0, arg1 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.InfoFormat(string format, object arg0, object arg1) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Info" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        /// <param name="arg2">The third argument to use in the format.</param>
        public virtual void InfoFormat( string format, object arg0, object arg1, object arg2 )
        {
            try
            {
                Log4NetLogger.InfoFormat( format, arg0, arg1, arg2 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.InfoFormat(string format, object arg0, object arg1, object arg2) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Info" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="provider">A <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void InfoFormat( IFormatProvider provider, string format, params object[] args )
        {
            try
            {
                Log4NetLogger.InfoFormat( provider, format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.InfoFormat(IFormatProvider provider, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Trace"/> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        public virtual void Trace( object message )
        {
            try
            {
                // Trace goes through the underlying ILogger with typeof(Logger) as the boundary
                // type, so log4net can skip this wrapper's frames when it works out the caller
                // location.
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, message, null );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Trace(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Trace"/> level including
        /// the stack trace of the <see cref="Exception"/> <paramref name="exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public virtual void Trace( object message, Exception exception )
        {
            try
            {
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, message, exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Trace(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Trace" /> according to the specified format
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void TraceFormat( string format, params object[] args )
        {
            try
            {
                // Unlike the other *Format methods, the Trace variants format the message eagerly,
                // before log4net checks whether Trace is enabled, so the formatting cost is paid
                // even when the level is off.
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, string.Format( format, args ), null );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.TraceFormat(string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Trace" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The argument to use in the format.</param>
        public virtual void TraceFormat( string format, object arg0 )
        {
            try
            {
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, string.Format( format, arg0 ), null );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.TraceFormat(string format, object arg0) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Trace" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        public virtual void TraceFormat( string format, object arg0, object arg1 )
        {
            try
            {
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, string.Format( format, arg0, arg1 ), null );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.TraceFormat(string format, object arg0, object arg1) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Trace" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        /// <param name="arg2">The third argument to use in the format.</param>
        public virtual void TraceFormat( string format, object arg0, object arg1, object arg2 )
        {
            try
            {
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, string.Format( format, arg0, arg1, arg2 ), null );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.TraceFormat(string format, object arg0, object arg1, object arg2) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Trace" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="provider">A <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void TraceFormat( IFormatProvider provider, string format, params object[] args )
        {
            try
            {
                // The provider is applied here through string.Format, because the underlying Log
                // call accepts only a finished message object.
                Log4NetLogger.Logger.Log( typeof(Logger), log4net.Core.Level.Trace, string.Format( provider, format, args ), null );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.TraceFormat(IFormatProvider provider, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Warn"/> level.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        public virtual void Warn( object message )
        {
            try
            {
                Log4NetLogger.Warn( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Warn(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Logs a message and information regarding an <see cref="Exception"/> according to 
        /// the reliability metrics framework.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="id">The ID of the event (usually the class and method where the exception occured).</param>
        /// <param name="summary">A small summary of the event (usually the class and method where the exception occured).</param>
        /// <param name="severity">The severity of the event.</param>
        public virtual void Warn( object message, string id, string summary, MessageSeverity severity )
        {
            try
            {
                // Same add-log-remove sequence as the reliability Error overloads, but at Warn
                // level; the properties again depend on the message object's identity.
                AddMessageProperties( message, id, summary, severity );

                Log4NetLogger.Warn( message );

                RemoveMessageProperties( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Warn(object message) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message object with the <see cref="LogLevel.Warn"/> level including
        /// the stack trace of the <see cref="Exception"/> <paramref name="exception"/> passed
        /// as a parameter.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception to log, including its stack trace.</param>
        public virtual void Warn( object message, Exception exception )
        {
            try
            {
                Log4NetLogger.Warn( message, exception );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Warn(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Logs a message and information regarding an <see cref="Exception"/> according to 
        /// the reliability metrics framework.
        /// </summary>
        /// <param name="message">The message object to log.</param>
        /// <param name="exception">The exception object to log, including its stack trace.</param>
        /// <param name="sourceID">The source ID where the exception originates.</param>
        /// <param name="summary">A small summary of the event (usually the class and method where the exception occured).</param>
        /// <param name="severity">The severity of the event.</param>
        public virtual void Warn( object message, Exception exception, string sourceID, string summary, MessageSeverity severity )
        {
            try
            {
                AddMessageProperties( message, sourceID, summary, severity );

                Log4NetLogger.Warn( message, exception );

                RemoveMessageProperties( message );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.Warn(object message, Exception exception) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Warn" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void WarnFormat( string format, params object[] args )
        {
            try
            {
                Log4NetLogger.WarnFormat( format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.WarnFormat(string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Warn" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The argument to use in the format.</param>
        public virtual void WarnFormat( string format, object arg0 )
        {
            try
            {
                Log4NetLogger.WarnFormat( format, arg0 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.WarnFormat(string format, object arg0) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Warn" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        public virtual void WarnFormat( string format, object arg0, object arg1 )
        {
            try
            {
                Log4NetLogger.WarnFormat( format, arg0, arg1 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.WarnFormat(string format, object arg0, object arg1) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Warn" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="format">The format to use.</param>
        /// <param name="arg0">The first argument to use in the format.</param>
        /// <param name="arg1">The second argument to use in the format.</param>
        /// <param name="arg2">The third argument to use in the format.</param>
        public virtual void WarnFormat( string format, object arg0, object arg1, object arg2 )
        {
            try
            {
                Log4NetLogger.WarnFormat( format, arg0, arg1, arg2 );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.WarnFormat(string format, object arg0, object arg1, object arg2) throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Log a message at level <see cref="LogLevel.Warn" /> according to the specified format 
        /// and arguments.
        /// </summary>
        /// <param name="provider">A <see cref="IFormatProvider"/> that supplies culture-specific formatting information.</param>
        /// <param name="format">The format to use.</param>
        /// <param name="args">The arguments to use in the format.</param>
        public virtual void WarnFormat( IFormatProvider provider, string format, params object[] args )
        {
            try
            {
                Log4NetLogger.WarnFormat( provider, format, args );
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.WarnFormat(IFormatProvider provider, string format, params object[] args) throws exception, " + E.StackTrace );
            }
        }


        /// <summary>
        /// Gets the log4net that this <see cref="Logger"/> implementation wraps.
        /// </summary>
        protected virtual log4net.ILog Log4NetLogger
        {
            // This property is virtual, so a subclass can supply a different underlying logger;
            // every logging member reads it rather than the field.
            get
            {
                return itsLog4NetLogger;
            }
        }


        /// <summary>
        /// Generates a dictionary for message properties for sending to reliability metric framework. 
        /// Adds all message properties from the reliability metric framework, even those that are 
        /// not used in this application.
        /// </summary>
        /// <param name="message">The message the properties are being generated for.</param>
        /// <param name="sourceID">The source ID where the event originates.</param>
        /// <param name="summary">A small summary of the event (usually the class and method where the exception occured).</param>
        /// <param name="severity">The severity of the event.</param>
        protected virtual void AddMessageProperties( object message, string sourceID, string summary, MessageSeverity severity )
        {
            // A new dictionary is built for each call, so every logged message carries its own set
            // of properties.
            IDictionary<MessageProperty, object> properties = new Dictionary<MessageProperty, object>();

            // The identifier and the summary get the same "sourceID: summary" text. For example,
            // sourceID "Svc" and summary "Load" both give "Svc: Load".
            properties.Add( MessageProperty.MessageIdentifier, string.Format( "{0}: {1}", sourceID, summary ) );
            properties.Add( MessageProperty.MessageSummary, string.Format( "{0}: {1}", sourceID, summary ) );
            properties.Add( MessageProperty.MessageSeverity, severity );

            // The message object is the key, so the same message object logged at the same time
            // from two threads shares one entry; what a duplicate Add does depends on
            // MessagePropertyManager.
            MessagePropertyManager.Instance.Add( message, properties );
        }

        /// <summary>
        /// Intialize the <see cref="LogLevel" /> enablement flags from the underlying log4net.
        /// </summary>
        protected virtual void InitializeLevelEnablements()
        {
            // If any read below throws, the flags before it keep their new values and the flags
            // after it keep their previous values, or false on the first run.
            try
            {
                // Trace is read first and by a different route, because log4net's ILog exposes no
                // IsTraceEnabled; the other five use the ILog properties.
                itsIsTraceEnabled = Log4NetLogger.Logger.IsEnabledFor( log4net.Core.Level.Trace );

                itsIsDebugEnabled = Log4NetLogger.IsDebugEnabled;
                itsIsInfoEnabled = Log4NetLogger.IsInfoEnabled;
                itsIsWarnEnabled = Log4NetLogger.IsWarnEnabled;
                itsIsErrorEnabled = Log4NetLogger.IsErrorEnabled;
                itsIsFatalEnabled = Log4NetLogger.IsFatalEnabled;
            }
            catch( Exception E )
            {
                System.Diagnostics.Trace.Write( "Log4NetLogger.InitializeLevelEnablements() throws exception, " + E.StackTrace );
            }
        }

        /// <summary>
        /// Called whenever the logging configuration has changed.  Updates the <see cref="LogLevel"/>
        /// enablement flags from the underlying log4net.
        /// </summary>
        protected virtual void OnLoggingConfigurationChanged()
        {
            // Refreshing the flags here is what lets a configuration change switch levels on or
            // off for a logger that already exists.
            InitializeLevelEnablements();
        }

        /// <summary>
        /// Called when an exception is being logged.  Removed the exception stack trace message properties.
        /// </summary>
        /// <param name="message">Remove the message properties from this message.</param>
        protected virtual void RemoveMessageProperties( object message )
        {
            // This removes every property registered for the message object, not only the ones the
            // current call added.
            MessagePropertyManager.Instance.Remove( message );
        }
    }
}
