using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using log4net.Appender;
using log4net.Core;

namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Defines an object that manages the connection with the SNMP trap
    /// <see cref="T:Common.Logging.Log4Net.SnmpAppender"/>.
    /// </summary>
    public class SnmpAppender :
        AppenderSkeleton
    {
        static private ILog theLog = new LoggerManager().GetLogger(typeof(SnmpAppender));
        /// <summary>
        /// Static, so the rate limit is shared by every SnmpAppender in the process and keyed only
        /// by message ID. Each value holds the ID, the time the current one-minute window opened,
        /// and the count in that window.
        /// </summary>
        static private IDictionary<string, Tuple<string, DateTime, int>> theLoggingEventCache =
            new Dictionary<string, Tuple<string, DateTime, int>>();

        private DateTime itsStartDateTime = DateTime.Now;
        private IPEndPoint itsLocalEndPoint;
        private IPEndPoint itsRemoteEndPoint;
        private UdpClient itsClient;

        private string itsContactAddress;
        private string itsCredential;
        private string itsEnterpriseID;
        private SnmpGenericStatus itsGenericTrapType;
        private IPAddress itsLocalAddress;

        private int itsLocalPort;
        private int itsMaximumNumberOfUniqueMessagesPerMinute;
        private int itsMaximumMessageLength;
        private Encoding itsPacketEncoding;
        private string itsRemoteAddress;

        private int itsRemotePort;
        private int itsSpecificTrapType;

        #region SnmpAppender

        public SnmpAppender()
        {
            Credential = String.Empty;
            // The key carries the machine name, so one shared config file can bind a different
            // local address on each host; no entry means all local interfaces.
            string address =
                ConfigurationManager.AppSettings["LocalIPAddress" + HostName.GetName()];

            // IPAddress.Parse throws on a malformed value, so a bad setting fails construction.
            LocalAddress = String.IsNullOrEmpty(address) ? IPAddress.Any : IPAddress.Parse(address);

            GenericTrapType = SnmpGenericStatus.EnterpriseSpecific;
            MaximumNumberOfUniqueMessagesPerMinute = 10;
            MaximumMessageLength = 1000;
            PacketEncoding = Encoding.Default;
            // 162 is the standard SNMP trap port.
            RemotePort = 162;
        }

        #endregion

        /// <summary>
        /// Gets or sets the ISO contact address.
        /// </summary>
        /// <value>The ISO contact address.</value>
        public virtual string ContactAddress
        {
            get { return itsContactAddress; }
            set { itsContactAddress = value; }
        }

        /// <summary>
        /// Gets or sets the credential.
        /// </summary>
        /// <value>
        /// The credential.
        /// </value>
        public virtual string Credential
        {
            get { return itsCredential; }
            set { itsCredential = value; }
        }

        /// <summary>
        /// Gets or sets the enterprise identifier.
        /// </summary>
        /// <value>
        /// The enterprise identifier.
        /// </value>
        public virtual string EnterpriseID
        {
            get { return itsEnterpriseID; }
            set { itsEnterpriseID = value; }
        }

        /// <summary>
        /// Gets or sets the generic type of the trap.
        /// </summary>
        /// <value>The generic type of the trap.</value>
        public virtual SnmpGenericStatus GenericTrapType
        {
            get { return itsGenericTrapType; }
            set { itsGenericTrapType = value; }
        }

        /// <summary>
        /// Gets or sets the local address.
        /// </summary>
        /// <value>
        /// The local address.
        /// </value>
        public virtual IPAddress LocalAddress
        {
            set { itsLocalAddress = value; }
            get { return itsLocalAddress; }
        }

        /// <summary>
        /// Gets or sets the local port.
        /// </summary>
        /// <value>
        /// The local port.
        /// </value>
        public virtual int LocalPort
        {
            set { itsLocalPort = value; }
            get { return itsLocalPort; }
        }

        /// <summary>
        /// Gets or sets the maximum number of unique messages (message with different ID)
        /// that can go out per minute.
        /// </summary>
        /// <value>The maximum number of messages per minute.</value>
        public virtual int MaximumNumberOfUniqueMessagesPerMinute
        {
            get { return itsMaximumNumberOfUniqueMessagesPerMinute; }
            set { itsMaximumNumberOfUniqueMessagesPerMinute = value; }
        }

        /// <summary>
        /// Gets or sets the maximum length of the message.
        /// </summary>
        /// <value>The maximum length of the message.</value>
        public virtual int MaximumMessageLength
        {
            get { return itsMaximumMessageLength; }
            set { itsMaximumMessageLength = value; }
        }

        /// <summary>
        /// Gets or sets the encoding used for SNMP packets.
        /// </summary>
        public virtual Encoding PacketEncoding
        {
            get { return itsPacketEncoding; }
            set { itsPacketEncoding = value; }
        }

        /// <summary>
        /// Gets or sets the remote address.
        /// </summary>
        /// <value>
        /// The remote address.
        /// </value>
        public virtual string RemoteAddress
        {
            get { return itsRemoteAddress; }
            set { itsRemoteAddress = value; }
        }

        /// <summary>
        /// Gets or sets the remote port.
        /// </summary>
        /// <value>
        /// The remote port.
        /// </value>
        public virtual int RemotePort
        {
            get { return itsRemotePort; }
            set { itsRemotePort = value; }
        }

        /// <summary>
        /// Gets or sets the type of the specific trap.
        /// </summary>
        /// <value>The type of the specific trap.</value>
        public virtual int SpecificTrapType
        {
            get { return itsSpecificTrapType; }
            set { itsSpecificTrapType = value; }
        }

        #region AppenderSkeleton

        /// <inheritdoc/>
        public override void ActivateOptions()
        {
            base.ActivateOptions();

            // Validation runs before the socket opens, so a missing RemoteAddress or EnterpriseID
            // stops activation without binding a port.
            ValidateConfiguration();
            // A bind failure is only reported to the ErrorHandler; Client then stays null and
            // later appends fail into Append's catch.
            InitializeClient();
        }

        #endregion

        /// <summary>
        /// Gets the client.
        /// </summary>
        /// <value>
        /// The client.
        /// </value>
        protected virtual UdpClient Client
        {
            get { return itsClient; }
        }

        /// <summary>
        /// Gets the local end point.
        /// </summary>
        /// <value>
        /// The local end point.
        /// </value>
        protected virtual IPEndPoint LocalEndPoint
        {
            get
            {
                // Built once from the values present on first use; changing LocalAddress or
                // LocalPort afterwards has no effect.
                if (Object.ReferenceEquals(itsLocalEndPoint, null))
                    itsLocalEndPoint = new IPEndPoint(LocalAddress, LocalPort);
                return itsLocalEndPoint;
            }
        }

        /// <summary>
        /// Gets the remote end point.
        /// </summary>
        /// <value>
        /// The remote end point.
        /// </value>
        protected virtual IPEndPoint RemoteEndPoint
        {
            get
            {
                if (Object.ReferenceEquals(itsRemoteEndPoint, null))
                {
                    // The DNS lookup happens once and is cached, so a changed host address is not
                    // picked up until a new appender is created.
                    IPHostEntry remoteEntry = Dns.GetHostEntry(RemoteAddress);
                    // Only the first IPv4 address is used; First throws InvalidOperationException
                    // when the host resolves to no IPv4 address.
                    IPAddress remoteAddress = remoteEntry.AddressList.First(
                        (IPAddress a) =>
                        Object.Equals(a.AddressFamily, AddressFamily.InterNetwork)
                        );
                    itsRemoteEndPoint = new IPEndPoint(remoteAddress, RemotePort);
                }

                return itsRemoteEndPoint;
            }
        }

        #region AppenderSkeleton

        /// <inheritdoc/>
        protected override bool RequiresLayout
        {
            // True makes log4net refuse to append without a layout, which RenderLoggingEvent in
            // GetMessage depends on.
            get { return true; }
        }

        #endregion

        #region AppenderSkeleton

        /// <inheritdoc/>
        protected override void Append(LoggingEvent loggingEvent)
        {
            try
            {
                // Sending is asynchronous; this call returns once the send is started and OnSent
                // completes it.
                if (ShouldSendLoggingEvent(loggingEvent))
                    Send(loggingEvent, (IAsyncResult ar) => OnSent(ar));
            }
            catch (Exception error)
            {
                if (theLog.IsDebugEnabled)
                    theLog.Debug("[Append]", error);

                string message = "Error sending logging event to {0}{1}{2}.";
                string detail =
                    String.Format(message, RemoteEndPoint, Environment.NewLine, loggingEvent);

                // Failures go to the log4net ErrorHandler rather than being rethrown, so logging
                // never throws to the caller.
                ErrorHandler.Error(detail, error, ErrorCode.WriteFailure);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the client.
        /// </summary>
        protected virtual void DisposeClient()
        {
            try
            {
                if (Object.ReferenceEquals(itsClient, null))
                    return;

                itsClient.Close();
                // Cleared only after a successful Close, so a repeat call or OnClose becomes a
                // no-op.
                itsClient = null;
            }
            catch (Exception error)
            {
                string message = String.Format("Error disposing client on port {0}.", LocalPort);
                ErrorHandler.Error(message, error, ErrorCode.CloseFailure);
            }
        }

        /// <summary>
        /// Gets the SNMP trap information.
        /// </summary>
        /// <param name="loggingEvent">
        /// The logging event.
        /// </param>
        protected virtual SnmpTrapInformation GetSnmpTrapInformation(LoggingEvent loggingEvent)
        {
            long uptime = GetUptimeTicks();
            // The trap carries the address the socket is actually bound to, which is the wildcard
            // address when LocalAddress is Any.
            IPAddress serverIP = ((IPEndPoint)Client.Client.LocalEndPoint).Address;
            string id = GetTrapVariable(loggingEvent.MessageObject, MessageProperty.MessageIdentifier);
            string message = GetTrapVariable(loggingEvent.MessageObject, MessageProperty.MessageSummary);

            // The ID is expected to already be in the cache, because ShouldSendLoggingEvent
            // records it before a send; an uncached ID throws KeyNotFoundException here.
            if (Object.Equals(theLoggingEventCache[id].Item3, MaximumNumberOfUniqueMessagesPerMinute))
                message += String.Format(" ({0} messages per minute limit reached)",
                                         MaximumNumberOfUniqueMessagesPerMinute);

            string status = GetTrapVariable(loggingEvent.MessageObject, MessageProperty.MessageSeverity).ToUpper();

            return new SnmpTrapInformation(GenericTrapType,
                                           SpecificTrapType,
                                           EnterpriseID,
                                           Credential,
                                           uptime,
                                           serverIP,
                                           id,
                                           message,
                                           status,
                                           ContactAddress,
                                           MaximumMessageLength);
        }

        /// <summary>
        /// Gets the trap variable.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <param name="identifier">
        /// The identifier.
        /// </param>
        protected virtual string GetTrapVariable(object message, MessageProperty identifier)
        {
            // Throws if the message object has no registered properties or lacks the requested
            // one; ShouldSendLoggingEvent checks Contains first.
            return MessagePropertyManager.Instance.Get(message)[identifier].ToString();
        }

        /// <summary>
        /// Gets the uptime ticks.
        /// </summary>
        protected virtual long GetUptimeTicks()
        {
            // Hundredths of a second since this appender was constructed, the unit of SNMP
            // TimeTicks, so one second of uptime gives 100.
            return (DateTime.Now - itsStartDateTime).Ticks / (TimeSpan.TicksPerMillisecond * 10);
        }

        /// <summary>
        /// Initializes the client.
        /// </summary>
        protected virtual void InitializeClient()
        {
            try
            {
                itsClient = new UdpClient(LocalEndPoint);
            }
            catch (Exception error)
            {
                string message =
                    String.Format("Error initializing client on port {0}.", LocalPort);
                ErrorHandler.Error(message, error, ErrorCode.GenericFailure);
            }
        }

        #region AppenderSkeleton

        /// <inheritdoc/>
        protected override void OnClose()
        {
            base.OnClose();

            DisposeClient();
        }

        #endregion

        /// <summary>
        /// Called when the SNMP trap has been sent.
        /// </summary>
        /// <param name="result">
        /// The result.
        /// </param>
        /// <returns>The number of bytes sent.</returns>
        protected virtual int OnSent(IAsyncResult result)
        {
            int bytesSent = 0;
            try
            {
                // Must be called exactly once per BeginSend to complete the operation; AsyncState
                // is the LoggingEvent passed in Send.
                bytesSent = Client.EndSend(result);

                if (theLog.IsDebugEnabled)
                    theLog.DebugFormat("[OnSent] {0} bytes; {1}",
                                       bytesSent,
                                       ((LoggingEvent)result.AsyncState).MessageObject);
            }
            catch (Exception error)
            {
                // Errors here are only logged at debug level, because the callback runs on a pool
                // thread where a thrown exception would go unhandled.
                theLog.Debug("[OnSent]", error);
            }

            return bytesSent;
        }

        /// <summary>
        /// Sends the specified logging event.
        /// </summary>
        /// <param name="loggingEvent">
        /// The logging event.
        /// </param>
        /// <param name="callback">
        /// The callback.
        /// </param>
        protected virtual void Send(LoggingEvent loggingEvent, AsyncCallback callback)
        {
            byte[] packet = Serialize(loggingEvent);
            if (theLog.IsDebugEnabled)
                theLog.DebugFormat("[Send] {0} bytes; {1}", packet.Length, loggingEvent.MessageObject);

            // A trap packet that exceeds the path MTU is dropped instead of fragmented, so
            // MaximumMessageLength bounds the packet size.
            Client.DontFragment = true;
            Client.BeginSend(packet, packet.Length, RemoteEndPoint, callback, loggingEvent);
        }

        /// <summary>
        /// Serializes the specified object.
        /// </summary>
        /// <param name="loggingEvent">
        /// The logging event.
        /// </param>
        protected virtual byte[] Serialize(LoggingEvent loggingEvent)
        {
            return new SnmpTrap(GetMessage(loggingEvent), GetSnmpTrapInformation(loggingEvent)).Value;
        }

        /// <summary>
        /// Gets the message for the specified logging event.
        /// </summary>
        /// <param name="loggingEvent">
        /// The logging event.
        /// </param>
        protected virtual string GetMessage(LoggingEvent loggingEvent)
        {
            // A non-empty OperationSupportInformation app setting is prefixed to every rendered
            // message, separated by one space.
            string operationSupportInformation =
                ConfigurationManager.AppSettings["OperationSupportInformation"];

            string message =
                RenderLoggingEvent(loggingEvent);

            return String.IsNullOrEmpty(operationSupportInformation)
                       ? message
                       : String.Format("{0} {1}", operationSupportInformation, message);
        }

        /// <summary>
        /// Determines whether the logging event should be sent.
        /// </summary>
        /// <param name="loggingEvent">
        /// The logging event.
        /// </param>
        /// <returns>
        /// <c>true</c> if [should send logging event] [the specified logging event]; otherwise, <c>false</c>.
        /// </returns>
        protected virtual bool ShouldSendLoggingEvent(LoggingEvent loggingEvent)
        {
            // Only events whose message object is registered with MessagePropertyManager become
            // traps; all others are silently skipped.
            bool shouldSend = MessagePropertyManager.Instance.Contains(loggingEvent.MessageObject);
            if (theLog.IsDebugEnabled)
                theLog.DebugFormat("[ShouldSendLoggingEvent] {0}; {1}",
                                   shouldSend,
                                   loggingEvent.MessageObject);
            if (!shouldSend)
                return false;

            string id = GetTrapVariable(loggingEvent.MessageObject, MessageProperty.MessageIdentifier);

            bool containsID = theLoggingEventCache.ContainsKey(id);
            DateTime expiry = containsID ? theLoggingEventCache[id].Item2.AddMinutes(1.0) : DateTime.MaxValue;
            DateTime now = DateTime.Now;
            // True while the window for this ID is open, that is, less than a minute has passed
            // since it started.
            bool isWindowOpen = expiry > now;

            if (theLog.IsDebugEnabled)
                theLog.DebugFormat("[ShouldSendLoggingEvent] Expired: {0}; Cached: {1}; Expiry: {2}; Now: {3}; ID: {4}",
                                   !isWindowOpen,
                                   containsID,
                                   expiry,
                                   now,
                                   id);

            // Within an open window the count grows, but the window start is kept, so the window
            // runs a fixed minute from the first event. With the default limit of 10, counts 1 to
            // 10 are sent and counts 11 and above are dropped until the minute passes.
            if (containsID && isWindowOpen)
            {
                Tuple<string, DateTime, int> loggingEventCache = theLoggingEventCache[id];
                int newCount = loggingEventCache.Item3 + 1;

                theLoggingEventCache[id] =
                    new Tuple<string, DateTime, int>(id, loggingEventCache.Item2, newCount);

                shouldSend = newCount <= MaximumNumberOfUniqueMessagesPerMinute;

                if (theLog.IsDebugEnabled)
                    theLog.DebugFormat("[ShouldSendLoggingEvent] {0}; Count: {1}; Max: {2}; ID: {3}",
                                       shouldSend,
                                       newCount,
                                       MaximumNumberOfUniqueMessagesPerMinute,
                                       id);

                return shouldSend;
            }

            // A new ID, or one whose minute has passed, opens a fresh window counted as one send.
            theLoggingEventCache[id] = new Tuple<string, DateTime, int>(id, DateTime.Now, 1);

            return true;
        }

        /// <summary>
        /// Validates the configuration. Throws an
        /// <see cref="ArgumentException"/> if any validation checks fail.
        /// </summary>
        protected virtual void ValidateConfiguration()
        {
            // An empty string passes this check and fails later at DNS resolution; EnterpriseID
            // must be non-empty.
            if (Object.ReferenceEquals(RemoteAddress, null))
                throw new ArgumentException("RemoteAddress cannot be null");

            if (String.IsNullOrEmpty(EnterpriseID))
                throw new ArgumentException("EnterpriseID cannot be null or empty");
        }
    }
}
