/*
 * Buffers log4net events at Warn level and above that pass a filter strategy, then periodically
 * hands each batch to a background queue that sends it to a remoting logging service. On that
 * queue's thread, each event is tagged with the application source, the version, this machine's IP
 * list and its MAC address, then serialized and compressed before sending. Nearly every field is
 * static, so all instances share the timer, queue, service proxy, filter strategy, cached
 * addresses and settings. Control flows from Append into the log4net buffer, then through the
 * timer's Flush into SendBuffer, which enqueues the array, and finally to SendMessages on the
 * queue thread. The service proxy and credentials are built lazily on the first send from the
 * configured URL, user name and password.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Net;
using log4net.Appender;
using log4net.Core;
using Common.Framework;
using Common.Logging;
using Common.Logging.Log4Net;
using Common.Serialization;
using Common.Domain;

namespace Logging.Remote
{
    /// <summary>
    /// Our remote logger appender, used by log4net.
    /// </summary>
    public class RemoteAppender : BufferingAppenderSkeleton, IDisposable
    {
        #region Constructors.

        /// <summary>
        /// Empty constructor. DO NOT USE IN APPLICATION CODE.
        /// This code would be used in instances where this
        /// class, or class library, is being called by common
        /// logging.
        /// </summary>
        public RemoteAppender()
        {
            // Because theEnableOwnLogging is static and starts false, this trace is written only
            // if another instance or the configuration has already switched own logging on.
            if ( EnableOwnLogging && theLog.IsTraceEnabled ) 
                theLog.Trace("[RemoteAppender()] called");

            // Initialize starts the shared flush timer and applies the Warn threshold. Because the
            // timer field is static, a later instance reuses the running timer rather than
            // creating a second one.
            Initialize();
        }

        /// <summary>
        /// This constructor calls the main block and allows
        /// meta-data and other information that needs to be
        /// established with the application to be setup via the
        /// passed-in argument. DO NOT USE IN APPLICATION CODE.
        /// This code would be used in instances where this
        /// class, or class library, is being called by common
        /// logging.
        /// </summary>
        /// <param name="eventMustBeFixed">Ignored, in this case is always
        /// false (would specify how certain fields in the logging event
        /// to be fixed across threads)</param>
        public RemoteAppender(bool eventMustBeFixed)
            : base(eventMustBeFixed)
        {
            // The flag goes to BufferingAppenderSkeleton unchanged; apart from that, construction
            // matches the parameterless constructor.
            if ( EnableOwnLogging && theLog.IsTraceEnabled ) 
                theLog.Trace("[RemoteAppender(bool eventMustBeFixed)] called");

            Initialize();
        }

        #endregion Constructors.

        #region Properties.

        /// <summary>
        /// Property for the source of the application currently being run.
        /// </summary>
        public virtual string ApplicationSourceClass
        {
            set
            { 
                // Null or empty is rejected. If the property is never set, the field stays null
                // and every entry receives null as its source.
                if ( string.IsNullOrEmpty(value) ) 
                    throw new ArgumentException("value cannot be null or empty");

                // The value is static and is read when a batch is converted on the queue thread,
                // not when an event is logged. Setting it therefore also changes the source of
                // events already buffered or queued.
                theApplicationSource = value; 
            }
            get
            { 
                return theApplicationSource; 
            }
        }

        /// <summary>
        /// Property for the version of the application currently being run.
        /// </summary>
        public virtual string ApplicationVersion 
        { 
            set
            { 
                // Unlike ApplicationSourceClass, no check is made here, so null is stored and
                // later copied into each entry.
                theVersion = value; 
            }
            get
            { 
                return theVersion; 
            }
        }

        /// <summary>
        /// Property to enable or disable "own" logging.
        /// </summary>
        public virtual bool EnableOwnLogging 
        { 
            set
            { 
                // The flag is shared by every instance and thread. Every diagnostic call in this
                // class tests it first, so switching it on affects the appender, timer callback
                // and send thread at once.
                theEnableOwnLogging = value; 
            }
            get
            { 
                return theEnableOwnLogging; 
            }
        }

        /// <summary>
        /// Property for a log filter strategy used by this appender.
        /// </summary>
        public virtual string FilterStrategyClass
        {
            set
            {
                try
                {
                    // Type.GetType returns null for a name it cannot load, which makes
                    // CreateInstance throw. A loaded type that does not implement
                    // ILogFilterStrategy yields null through the as cast, and the FilterStrategy
                    // getter then rebuilds the default.
                    theFilterStrategy = Activator.CreateInstance(Type.GetType(value)) as Common.Logging.ILogFilterStrategy;
                }
                catch ( Exception )
                {
                    // A failed name gets one retry through the prefix remapping. A true result
                    // means the strategy was replaced and the original exception is dropped.
                    if ( HandleFilterCreationStemmingFromTypeNameThatHasChanged(value) )
                        return;

                    // A bare throw rethrows the original exception with its stack trace to whoever
                    // applied the configuration.
                    throw;
                }
            }
        }

        /// <summary>
        /// Property for the flush timeout (how long we wait before initiating a flush).
        /// </summary>
        public virtual int FlushTimeout 
        { 
            set
            { 
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[FlushTimeout] setting to {0}", value);

                // The timer is replaced rather than adjusted: DisposeTimer stops and releases the
                // shared timer, and InitializeTimer builds a new one from the stored value. For
                // example, setting 60000 swaps the five-minute default for a one-minute interval
                // for every instance.
                theFlushTimeout = value;

                DisposeTimer();
                InitializeTimer();
            }
            get
            { 
                return theFlushTimeout; 
            }
        }

        /// <summary>
        /// Property for the URL of the logging web service.
        /// </summary>
        public virtual string LoggingServiceURL 
        { 
            set
            { 
                // The URL is read only when LoggingService first builds the proxy. Once a proxy
                // exists, or one was supplied through SetServiceInstance, changing the URL has no
                // effect.
                theLoggingServiceURL = value; 
            }
            get
            { 
                return theLoggingServiceURL; 
            }
        }

        /// <summary>
        /// Property for the password used with this Appender.
        /// </summary>
        public virtual string Password 
        { 
            set
            { 
                // Credentials are built once and cached in a static field, so changing the
                // password after the first send does not alter what is sent.
                thePassword = value; 
            }
            get
            { 
                return thePassword; 
            }
        }

        /// <summary>
        /// Property for the user used with this Appender.
        /// </summary>
        public virtual string UserName 
        { 
            set
            { 
                // Like Password, a change here is ignored once the cached credentials have been
                // built.
                theUserName = value; 
            }
            get
            { 
                return theUserName; 
            }
        }

        #endregion Properties.

        #region IDisposable members.

        /// <summary>
        /// Disposes this appender's timer and queue.
        /// </summary>
        public void Dispose()
        {
            // The timer and queue released here are static, so disposing any one instance stops
            // timed sending for all of them.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable members.

        #region Methods.

        /// <summary>
        /// Method to clear out the filter strategy.
        /// </summary>
        public virtual void ClearFilterStrategy()
        {
            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                theLog.Debug("[Clear] called, which will cause the ILogFilterStrategy to clear.");

            // This call goes through the FilterStrategy property, so when no strategy exists yet
            // the default composite is built first and then cleared.
            FilterStrategy.Clear();
        }

        /// <summary>
        /// Method can be called by an external object (i.e. one
        /// that knows about this class - so it isn't an Interface
        /// specified util, but can be if we need it to be) to
        /// set the filter strategy for this instance.
        /// </summary>
        /// <param name="strategy">The strategy to set.</param>
        public virtual void SetFilterStrategy(Common.Logging.ILogFilterStrategy strategy)
        {
            // A null argument leaves the current strategy in place instead of removing it.
            if ( ! ReferenceEquals(strategy, null) )
               theFilterStrategy = strategy;
        }

        /// <summary>
        /// Method can be called by an external object (i.e. one
        /// that knows about this class - so it isn't an Interface
        /// specified util, but can be if we need it to be) to
        /// set the logging service instance for the Appender.
        /// </summary>
        /// <param name="loggingService">A logging service instance.</param>
        public virtual void SetServiceInstance(ILoggingService loggingService)
        {
            // Unlike SetFilterStrategy, null is accepted here. The LoggingService getter then
            // builds a proxy from LoggingServiceURL on the next send.
            theServiceInstance = loggingService;
        }

        #endregion Methods.

        #region Private/Protected methods and properties.

        /// <summary>
        /// Property to return the address of this computer.
        /// </summary>
        protected virtual string Address
        {
            get
            {
                // The address is resolved on first use and cached in a static field. Any non-empty
                // result, including N/A, is kept for the life of the process and never looked up
                // again.
                if ( string.IsNullOrEmpty(theAddress) )
                    theAddress = GetIPAddress();

                return theAddress;
            }
        }

        /// <summary>
        /// Property to return the authentication credentials.
        /// </summary>
        protected virtual IAuthenticationCredentials Credentials
        {
            get
            {
                // Credentials are built only when both the user name and the password are
                // non-empty. Otherwise null is returned and passed as is to ProcessMessage.
                if ( ReferenceEquals(theCredentials, null) &&
                     ! string.IsNullOrEmpty(theUserName) &&
                     ! string.IsNullOrEmpty(thePassword) )
                {
                    theCredentials = new AuthenticationCredentials(new TrimmedAndUppercasedStringUID(theUserName), new NormalString(thePassword));
                }

                return theCredentials;
            }
        }

        /// <summary>
        /// Property to return a filter strategy for this Appender.
        /// </summary>
        protected virtual Common.Logging.ILogFilterStrategy FilterStrategy
        {
            get
            {
                // When no strategy has been configured or set, a composite holding a
                // UniqueLogFilterStrategy and a ShouldLogSqlExceptionLogFilterStrategy becomes the
                // shared default. It is created without a lock.
                if ( ReferenceEquals(theFilterStrategy, null) )
                {
                    theFilterStrategy = new UniqueLogFilterStrategy();
                    CompositeLogFilterStrategy composite = new CompositeLogFilterStrategy();
                    composite.DoAllStrategiesHaveToReturnTrueToLog = false;
                    composite.Add(new UniqueLogFilterStrategy());
                    composite.Add(new ShouldLogSqlExceptionLogFilterStrategy());
                    theFilterStrategy = composite;
                }

                return theFilterStrategy;
            }
        }

        /// <summary>
        /// Property to return an instance of the remote logging
        /// service for use by this class.
        /// </summary>
        protected virtual ILoggingService LoggingService
        {
            get
            {
                // Activator.GetObject only creates a .NET Remoting proxy for the URL and does not
                // contact the server, so connection errors appear first at ProcessMessage. With no
                // URL and no supplied instance, null is returned and SendMessages discards the
                // batch.
                if ( ReferenceEquals(theServiceInstance, null) && ! string.IsNullOrEmpty(theLoggingServiceURL) )
                    theServiceInstance = Activator.GetObject(typeof(ILoggingService), theLoggingServiceURL) as ILoggingService;

                return theServiceInstance;
            }
        }

        /// <summary>
        /// Property to return a serialization helper.
        /// </summary>
        protected virtual SerializationHelper SerializationHelper
        {
            get
            {
                // The helper is created lazily and shared. It is reached through CompressData,
                // which runs on the queue thread.
                if ( ReferenceEquals(theSerializationHelper, null) )
                    theSerializationHelper = new SerializationHelper();

                return theSerializationHelper;
            }
        }

        /// <summary>
        /// Property to return a thread factory (for threads that will be background threads).
        /// </summary>
        protected virtual IThreadFactory ThreadFactory
        {
            get
            {
                // A new factory is returned on every read; it is used once, when the queue is
                // created.
                return new BackgroundThreadFactory();
            }
        }

        /// <summary>
        /// Property to return a thread that we place items in, for an internal thread
        /// to then send the events out.
        /// </summary>
        protected virtual SimpleQueueProcessor<LoggingEvent[]> ThreadProcessedQueue
        {
            get
            {
                // Creation is double-checked under the shared lock, because SendBuffer can run on
                // several logging threads at once. The queue is named RemoteAppenderThread and
                // passes each added array to SendMessages.
                if ( ReferenceEquals(theThreadProcessedQueue, null) )
                {
                    lock ( theLockObject )
                    {
                        if ( ReferenceEquals(theThreadProcessedQueue, null) )
                        {
                            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                                theLog.DebugFormat("[ThreadProcessedQueue] being created for RemoteAppenderThread");

                            theThreadProcessedQueue = new SimpleQueueProcessor<LoggingEvent[]>("RemoteAppenderThread", ThreadFactory, SendMessages);
                        }
                    }
                }

                return theThreadProcessedQueue;
            }
        }

        /// <summary>
        /// Property to return a unique identifier for the computer this application
        /// is running from (i.e. MAC address).
        /// </summary>
        protected virtual string UniqueAddress
        {
            get
            {
                // The caching works like Address: the first non-empty result of GetMACAddress,
                // including N/A, is kept for the life of the process.
                if ( string.IsNullOrEmpty(theUniqueAddress) )
                    theUniqueAddress = GetMACAddress();

                return theUniqueAddress;
            }
        }

        /// <summary>
        /// Method to support append ability from log4net framework.
        /// Will either determine an event should be logged, or not, and
        /// perform whatever actions are necessary.
        /// Note: the "class" qualifier refers to the class this code
        /// is intended for - a log4net machinery item.
        /// </summary>
        /// <param name="loggingEvent">Logging event.</param>
        protected override void Append(LoggingEvent loggingEvent)
        {
            // Events below the static Warn threshold stop here, before the filter strategy sees
            // them, and base.Threshold is set back to that level. For example, a Debug event
            // returns at once, while Warn and Error go on to the filter.
            if ( loggingEvent.Level < theThreshold )
            {
                base.Threshold = theThreshold;
                return;
            }

            // The strategy is asked once per event, before buffering. A false result keeps the
            // event out of the log4net buffer, so neither SendBuffer nor the service ever sees it.
            if ( ! FilterStrategy.ShouldLog(new Common.Logging.Log4Net.LoggingEventWrapper(loggingEvent)) )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[Append] ignoring message: {0}", loggingEvent.RenderedMessage);

                return;
            }

            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                theLog.DebugFormat("[Append] message: {0}", loggingEvent.RenderedMessage);

            /// Send everything to log4net, who will call our SendBuffer, instead
            /// of handling it ourselves.
            base.Append(loggingEvent);
        }

        /// <summary>
        /// Overriden Append method for Appender that takes multiple events.
        /// </summary>
        /// <param name="loggingEvents">Array of events for logging.</param>
        protected override void Append(LoggingEvent[] loggingEvents)
        {
            // Each element goes through the single-event Append, so the threshold and the filter
            // apply to every event. A null array makes the foreach throw.
            foreach ( LoggingEvent eachLoggingEvent in loggingEvents )
                Append(eachLoggingEvent);
        }

        /// <summary>
        /// Method that serializes and compresses the data.
        /// </summary>
        /// <param name="remoteAppenderInfoList">List of remote appender information, to be compressed.</param>
        protected virtual byte[] CompressData(IList<RemoteAppenderLoggingInformation> remoteAppenderInfoList)
        {
            if ( EnableOwnLogging && theLog.IsTraceEnabled )
                theLog.Trace("[CompressData] called");

            // Serialization comes first and compression second, so the bytes passed to
            // ProcessMessage are the compressed form of the serialized list.
            byte[] serializedMessage = SerializationHelper.Serialize(remoteAppenderInfoList);
            return theCompression.Compress(serializedMessage);
        }

        /// <summary>
        /// Method to create the collection of logging information we'll need to deserialize
        /// in order to make a remoting call.
        /// </summary>
        /// <param name="events">Events to be stored.</param>
        protected virtual IList<RemoteAppenderLoggingInformation> CreateCollectionOfRemoteAppenderLoggingInformation(LoggingEvent[] events)
        {
            if ( EnableOwnLogging && theLog.IsTraceEnabled )
                theLog.Trace("[CreateCollectionOfRemoteAppenderLoggingInformation] called");

            // A null array yields an empty list, which SendMessages treats as nothing to send.
            // Each entry reads Address and UniqueAddress, so the first batch triggers the DNS and
            // WMI lookups on the queue thread rather than on the logging thread.
            IList<RemoteAppenderLoggingInformation> remoteAppenderInfoList = new List<RemoteAppenderLoggingInformation>();

            if ( ! ReferenceEquals(events, null) )
            {
                foreach ( LoggingEvent eachLoggingEvent in events )
                {
                    Common.Logging.Log4Net.LoggingEventWrapper wrapper = new Common.Logging.Log4Net.LoggingEventWrapper(eachLoggingEvent);
                    // The version is read straight from the static field and the source through
                    // its property. Both are read at conversion time, so each entry carries the
                    // values current when the batch is sent.
                    remoteAppenderInfoList.Add(new RemoteAppenderLoggingInformation(wrapper.Level, theVersion, wrapper.ThreadName,
                        wrapper.Date, wrapper.Message, wrapper.Exception, Address, UniqueAddress, ApplicationSourceClass));
                }
            }

            return remoteAppenderInfoList;
       }

        /// <summary>
        /// Common method called by the destructor and the Dispose interface method.
        /// </summary>
        /// <param name="isDisposing">Flag to tell us if disposing is in process.</param>
        protected virtual void Dispose(bool isDisposing)
        {
            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                theLog.Debug("[Dispose] called");

            // Only the explicit path releases the timer and queue; with false, only the diagnostic
            // message is written.
            if ( isDisposing )
            {
                DisposeTimer();
                DisposeThreadProcessedQueue();
            }
        }

        /// <summary>
        /// Disposes the thread-processor.
        /// </summary>
        protected virtual void DisposeThreadProcessedQueue()
        {
            if ( EnableOwnLogging && theLog.IsTraceEnabled )
                theLog.Trace("[DisposeThreadProcessedQueue] called");

            // The field is cleared after disposal, so the ThreadProcessedQueue getter builds a
            // fresh queue if SendBuffer runs again later.
            new Disposer().Dispose(theThreadProcessedQueue);
            theThreadProcessedQueue = null;
        }

        /// <summary>
        /// Disposes the timer.
        /// </summary>
        protected virtual void DisposeTimer()
        {
            try
            {
                if ( EnableOwnLogging && theLog.IsTraceEnabled )
                    theLog.Trace("[DisposeTimer] called");

                // With no timer there is nothing to stop; the finally block also finds null and
                // does nothing.
                if ( ReferenceEquals(theTimer, null) )
                    return;

                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.Debug("[DisposeTimer] stopping timer");

                // The handler is unsubscribed before the timer is stopped. The finally block
                // disposes the timer and clears the field whether or not these steps throw.
                theTimer.Elapsed -= OnTimerElapsed;
                theTimer.Stop();
            }
            catch ( System.Threading.ThreadAbortException ex )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[DisposeTimer] not resetting thread-abort from: {0}", ex);
            }
            catch ( Exception ex )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[DisposeTimer] {0}", ex);
            }
            finally
            {
                if ( ! ReferenceEquals(theTimer, null) )
                {
                    if ( EnableOwnLogging && theLog.IsDebugEnabled )
                        theLog.DebugFormat("[DisposeTimer] disosing timer");

                    new Disposer().Dispose(theTimer);
                    theTimer = null;
                }
            }
        }

        /// <summary>
        /// Method to return the IP Address for this computer, via
        /// Net framework calls, or resorting to N/A on an error.
        /// </summary>
        protected virtual string GetIPAddress()
        {
            if ( EnableOwnLogging && theLog.IsTraceEnabled )
                theLog.Trace("[GetIPAddress] called");

            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(HostName.GetName());

                // A null or empty address list gives N/A instead of an empty string.
                if ( ReferenceEquals(hostEntry.AddressList, null) || (hostEntry.AddressList.Length == 0) )
                    return NotAvailable;

                string ipAddressList = string.Empty;

                // Addresses are joined in the order DNS returned them, with a semicolon placed
                // only before the second and later items. For example, two addresses A and B give
                // A;B with no trailing separator.
                for ( int index = 0; index <= (hostEntry.AddressList.Length - 1); ++index )
                {
                    if ( index > 0 )
                        ipAddressList += ";";

                    ipAddressList += hostEntry.AddressList[index].ToString();
                }

                return ipAddressList.Trim();
            }
            catch ( Exception )
            {
                return NotAvailable;
            }
        }

        /// <summary>
        /// Method to return the MAC Address for this computer, via
        /// System.Management calls, or resorting to N/A on an error.
        /// </summary>
        protected virtual string GetMACAddress()
        {
            try
            {
                if ( EnableOwnLogging && theLog.IsTraceEnabled )
                    theLog.Trace("[GetMACAddress] called");

                // Any exception from the WMI query is turned into N/A by the catch below.
                return GetNetworkAdapterMacAddress();
            }
            catch ( Exception )
            {
                return NotAvailable;
            }
        }

        /// <summary>
        /// Method to return the MAC Address for this computer, via
        /// the use of System.Management namespace.
        /// </summary>
        protected virtual string GetNetworkAdapterMacAddress()
        {
            if ( EnableOwnLogging && theLog.IsTraceEnabled )
                theLog.Trace("[GetNetworkAdapterMacAddress] called");

            // Both the searcher and the result collection are disposed by the using blocks, even
            // on the early return. The first adapter configuration with a non-null MACAddress
            // wins, so with several adapters the result follows WMI enumeration order.
            using ( ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_NetworkAdapterConfiguration") )
            using ( ManagementObjectCollection collection = searcher.Get() )
            {
                foreach ( ManagementObject entry in collection )
                {
                    object address = entry.GetPropertyValue("MACAddress");

                    if ( ! ReferenceEquals(address, null) )
                        return address.ToString();
                }
            }

            return NotAvailable;
        }

        /// <summary>
        /// Method to handle a type conversion issue (called if created via reflection usually).
        /// </summary>
        /// <param name="typeName">Name of the type that was attempted for conversion.</param>
        protected virtual bool HandleFilterCreationStemmingFromTypeNameThatHasChanged(string typeName)
        {
            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                theLog.DebugFormat("[HandleFilterCreationStemmingFromTypeNameThatHasChanged] typeName: {0}", typeName);

            // Only names starting with Remote.Appender are remapped: every occurrence is replaced
            // with Common.Logging and the type is loaded again. If that load fails, the exception
            // escapes from the setter's catch block in place of the original, and a type that
            // fails the cast still returns true, leaving a null strategy.
            if ( typeName.StartsWith("Remote.Appender") )
            {
                theFilterStrategy = Activator.CreateInstance(Type.GetType(typeName.Replace("Remote.Appender", "Common.Logging"))) as Common.Logging.ILogFilterStrategy;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Protected method to be called by all constructors.
        /// </summary>
        protected virtual void Initialize()
        {
            // The timer starts first, then the Warn threshold is applied to the base skeleton, and
            // finally the first instance constructed is recorded as theRemoteAppender. Later
            // instances replace it only after the recorded instance has been closed.
            InitializeTimer();

            base.Threshold = theThreshold;

            if ( ReferenceEquals(theRemoteAppender, null) )
                theRemoteAppender = this;
        }

        /// <summary>
        /// Method to initialize a timer.
        /// </summary>
        protected virtual void InitializeTimer()
        {
            if ( EnableOwnLogging && theLog.IsTraceEnabled )
                theLog.Trace("[InitializeTimer] called");

            if ( ReferenceEquals(theTimer, null) )
            {
                // The check is repeated under the shared lock so that instances constructed at the
                // same time start only one timer.
                lock ( theLockObject )
                {
                    if ( ReferenceEquals(theTimer, null) )
                    {
                        if ( EnableOwnLogging && theLog.IsDebugEnabled )
                            theLog.DebugFormat("[InitializeTimer] Name: {0}; Interval: {1}", "RemoteAppender", FlushTimeout);

                        // The interval comes from the static FlushTimeout, which defaults to
                        // 300000, and the handler is attached before Start.
                        theTimer = new Timer(FlushTimeout, "RemoteAppender");
                        theTimer.Elapsed += OnTimerElapsed;
                        theTimer.Start();
                    }
                }
            }
        }

        /// <summary>
        /// A method to support any cleanup necessary when an appender
        /// instance is closed.
        /// Note: the "class" qualifier refers to the class this code
        /// is intended for - a log4net machinery item.
        /// </summary>
        protected override void OnClose()
        {
            try
            {
                if ( EnableOwnLogging && theLog.IsTraceEnabled )
                    theLog.Trace("[OnClose] called");

                // The base close lets the log4net skeleton push any remaining buffered events to
                // SendBuffer before the finally block disposes the appender.
                base.OnClose();
            }
            catch ( System.Threading.ThreadAbortException ex )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[OnClose] not resetting thread-abort from: {0}", ex);
            }
            catch ( Exception ex )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[OnClose] {0}", ex);
            }
            finally
            {
                // Disposing here releases the static timer and queue, so closing any one appender
                // stops timed sending for every instance.
                if ( ReferenceEquals(theRemoteAppender, this) )
                    theRemoteAppender = null;

                new Disposer().Dispose(this);
            }
        }

        /// <summary>
        /// A method to handle the situation where the configured flush
        /// timeout has elapsed.
        /// </summary>
        /// <param name="sender">The timer that sent this event.</param>
        protected virtual void OnTimerElapsed(object sender, EventArgs e)
        {
            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                theLog.Debug("[OnTimerElapsed] calling log4net Flush - which will call our SendBuffer method");

            // Each instance has its own log4net buffer but shares one timer, so timed flushes
            // reach only the instance recorded in theRemoteAppender. Other instances send only when their own
            // buffer fills or when they close.
            if ( ! ReferenceEquals(theRemoteAppender, null) )
                theRemoteAppender.Flush();
            else
                Flush();
        }

        /// <summary>
        /// Method overridden from BufferingAppenderSkeleton - sends
        /// the buffer off to whatever remoting service we have available.
        /// </summary>
        /// <param name="events">Events to send.</param>
        protected override void SendBuffer(LoggingEvent[] events)
        {
            // The array may be null or empty here; SendMessages later returns early for null and
            // makes no remote call for an empty batch.
            if ( EnableOwnLogging && theLog.IsDebugEnabled )
                theLog.DebugFormat("[SendBuffer] queueing {0} events", (ReferenceEquals(events, null) ? 0 : events.Length));

            /// Fire and forget - not waiting for processing to be complete - it'll happen
            /// asynchronously. The caller that is calling the log4net stuff isn't concerned
            /// with our processing, therefore we don't need to wait for a return in Append.
            this.ThreadProcessedQueue.Add(events);
        }

        /// <summary>
        /// Method to perform actions to send messages to the logging service.
        /// Must be executed on a separate thread (so as to not hang the
        /// caller's call, such as via Append).
        /// </summary>
        protected virtual void SendMessages(LoggingEvent[] events)
        {
            try
            {
                if ( EnableOwnLogging && theLog.IsTraceEnabled )
                    theLog.Trace("[SendMessages] called");

                // The LoggingService property is read here, so the proxy is created lazily on this
                // background thread. With no URL and no supplied instance, the batch is discarded
                // silently.
                if ( ReferenceEquals(LoggingService, null) || ReferenceEquals(events, null) )
                    return;

                IList<RemoteAppenderLoggingInformation> remoteAppenderInfoList = CreateCollectionOfRemoteAppenderLoggingInformation(events);

                // An empty list makes no remote call. Credentials may be null when the user name
                // or password is missing.
                if ( remoteAppenderInfoList.Count > 0 )
                {
                    byte[] compressedMessage = CompressData(remoteAppenderInfoList);
                    // A failure here, including a remoting error from an unreachable URL, is
                    // caught below. That batch is lost, since nothing is retried or re-queued.
                    LoggingService.ProcessMessage(Credentials, compressedMessage);
                }
            }
            catch ( System.Threading.ThreadAbortException ex )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[SendMessages] not resetting thread-abort from: {0}", ex);
            }
            catch ( Exception ex )
            {
                if ( EnableOwnLogging && theLog.IsDebugEnabled )
                    theLog.DebugFormat("[SendMessages] {0}", ex);
            }
        }

        #endregion Private/Protected methods and properties.

        #region Private/Protected Fields.

        /// <summary>
        /// Value returned when an address cannot be determined.
        /// </summary>
        private const string NotAvailable = "N/A";

        /// <summary>
        /// Reference to a logger for our own logging purposes (i.e.
        /// this will log to whatever logging we've configured in
        /// log4net (which has been done partly via XML configuration
        /// and partly via code).
        /// </summary>
        private static ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(RemoteAppender));

        /// <summary>
        /// Lock object for synchronization purposes as necessary.
        /// </summary>
        private static object theLockObject = new object();

        /// <summary>
        /// Instance of our logging service interface which we'll remote
        /// to when logging is necessary.
        /// </summary>
        private static ILoggingService theServiceInstance;

        /// <summary>
        /// Our serialization utility.
        /// </summary>
        private static SerializationHelper theSerializationHelper;

        /// <summary>
        /// This fields caches the IP Address so we don't query it every time.
        /// </summary>
        private static string theAddress;

        /// <summary>
        /// This fields caches the unique address (i.e. MAC Address) so we don't query it every time.
        /// </summary>
        private static string theUniqueAddress;

        /// <summary>
        /// The queue (thread-specific) where we place items onto to then have
        /// an internal thread remote them instead.
        /// </summary>
        private static SimpleQueueProcessor<LoggingEvent[]> theThreadProcessedQueue;

        /// <summary>
        /// This is a flush timer.
        /// </summary>
        private static Timer theTimer;

        /// <summary>
        /// This field is the default flush timeout (how long we wait before initiating
        /// a flush).
        /// </summary>
        private static int theFlushTimeout = 300000; // Five minutes.

        /// <summary>
        /// A place to hang onto the version of the application that is using this code.
        /// </summary>
        private static string theVersion = string.Empty;

        /// <summary>
        /// Credentials used to streamline passing around data.
        /// </summary>
        private static IAuthenticationCredentials theCredentials;

        /// <summary>
        /// A flag used to manage debugging of this Appender.
        /// </summary>
        private static bool theEnableOwnLogging = false;

        /// <summary>
        /// Our understanding of the application where this is being hosted.
        /// </summary>
        private static string theApplicationSource;

        /// <summary>
        /// URL for the logging service.
        /// </summary>
        private static string theLoggingServiceURL;

        /// <summary>
        /// User, used during authentication to the server.
        /// </summary>
        private static string theUserName;

        /// <summary>
        /// Password, used during authentication to the server.
        /// </summary>
        private static string thePassword;

        /// <summary>
        /// A simple compression utility interface.
        /// </summary>
        private static Compression theCompression = new Compression();

        /// <summary>
        /// Our log filtering mechanism.
        /// </summary>
        private static Common.Logging.ILogFilterStrategy theFilterStrategy;

        /// <summary>
        /// Default threshold for this appender.
        /// </summary>
        private static Level theThreshold = Level.Warn;

        /// <summary>
        /// Shallow reference to single instance of *this* instance - when
        /// needed we use this reference to support instance method
        /// calls we can pass in (i.e. the wretched Timer, since they
        /// require either a static method or an instance method).
        /// </summary>
        private static RemoteAppender theRemoteAppender;

        #endregion Private/Protected Fields.
    }
}
