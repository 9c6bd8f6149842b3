namespace RTD.Remoting.Client
{
    using System;
    using System.IO;
    using System.Runtime.Remoting;

    using RTD.Remoting.WellKnown;

    using Common.Logging;


    /// <summary>
    /// Represents an <see cref="IBroadcasterManager"/> that broadcasts messages and invokes
    /// and handles the broadcasting of the <see cref="RTDInstruction"/> message (for us).
    /// </summary>
    /// <remarks>
    /// Note:  THIS IS FOR CLIENTS TO USE WHEN SENDING MESSAGES TO THE WTM VIA .NET REMOTING
    /// (READ:  It does not actually derive from WTMBroadcaster, which passes by reference)
    /// </remarks>
    public partial class RemotingBroadcasterManager : IBroadcasterManager
    {
        #region Data Members

        //--------------------

        /// <summary>
        /// The underlying .net REMOTING wellknown object we interface with
        /// </summary>
        private IBroadcaster itsBcaster;
        /// <summary>
        /// Helper object w/ event revival and subscriber management logic
        /// </summary>
        private BroadcastEventHelper itsEventHelper;
        /// <summary>
        /// Raised when a message arrived
        /// </summary>
        private MessageArrivedHandler itsMessageArrivedHandler;

        #endregion

        #region Client<->Server helper methods
        /// <summary>
        /// Send a user message to the server(also broadcast to all subscribers)
        /// </summary>
        /// <param name="msg"></param>
        public virtual void BroadcastMessage(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[BroadcastMessage] called");

            if (object.ReferenceEquals(msg, null)) throw new ArgumentNullException("msg");

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[BroadcastMessage]: {0}", msg);

            try
            {
                Broadcaster.BroadcastMessage(msg);
            }
            catch (Exception ex)
            {
                theLog.Error("[BroadcastMessage] failed", ex);
                throw;
            }
        }
        #endregion






        #region IBroadcasterManager implementation...
        //---------------

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="configFile">The remoting config file</param>
        /// <exception cref="ArgumentNullException">When the <see cref="IBroadcasterManager"/> cannot be instanciated in the remote domain</exception>
        /// <exception cref="FileNotFoundException">When the configuration file referenced in <see cref="IApp"/> cannot be found</exception>
        /// <exception cref="RemotingException">When for some reason we cannot initialize the RTD.Remoting.WellKnown.IBroadcaster object remotely (check remote.logs)</exception>
        public RemotingBroadcasterManager(string configFile)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RemotingBroadcasterManager] called");

            if (string.IsNullOrEmpty(configFile)) throw new ArgumentException("configFile cannot be null or empty");
            if (configFile.StartsWith(@"file:///"))
            {
                // The code base is a file URI; its local path is right on Windows and under Mono alike
                configFile = new Uri(configFile).LocalPath;
            }

            InitializeObjects(configFile);
        }

        /// <summary>
        /// Returns the <see cref="IBroadcaster"/> that we configured the remoting for
        /// </summary>
        public IBroadcaster Broadcaster
        {
            get
            {
                if (itsBcaster == null)
                    throw new ServerNotAliveException();

                return itsBcaster;
            }
            protected set { itsBcaster = value; }
        }

        /// <summary>
        /// The WTM info as reported by the server
        /// </summary>
        public IWTMInfo WtmInfo
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[WtmInfo] getter called");

                // NOTE:  below call into the Broadcaster server is a remote call, could take a while if latency is high, therefore any time a WtmInfo already exists, it should probably not be requested/re-acquired/short live
                return Broadcaster.WtmInfo;
            }
        }


        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("Dispose() called");

            Dispose(true);
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// Handle a broadcast message
        /// </summary>
        /// <param name="msg"></param>
        private void HandleMessage(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[HandleMessage] called");

            if (object.ReferenceEquals(msg, null)) throw new ArgumentNullException("msg");

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[HandleMessage]: {0}", msg);
            //convenience multi-cast when we receive a message from the server
            if (itsMessageArrivedHandler != null)
                itsMessageArrivedHandler(msg);
        }


        /// <summary>
        /// Retrieves or Configures(if needed) the .net REMOTING client config
        /// </summary>
        /// <param name="remotingConfigFile"></param>
        /// <exception cref="ArgumentException">When remotingConfigFile is null or empty</exception>
        /// <exception cref="FileNotFoundException">When the remoting client configuration cannot be found</exception>
        /// <exception cref="RemotingException">When registering an entry that does not include a type and url</exception>
        private void InitializeAndVerifyRemoting(string remotingConfigFile)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CheckRemotingConfiguration] called");

            if (string.IsNullOrEmpty(remotingConfigFile)) throw new ArgumentException("remotingConfigFile cannot be null or empty");
            if (!File.Exists(remotingConfigFile)) throw new FileNotFoundException("remotingConfigFile can't be found: " + remotingConfigFile);

            //if we're already configured there is nothing to do
            if (RemotingClientIsRegistered)
            {
                return;
            }

            // Configure if we cannot
            CustomRemotingConfiguration configuration = new CustomRemotingConfiguration(remotingConfigFile);
            configuration.Configure(false);

            //final check to see if we're registered or not, just to make sure we did parse and everything right
            if (this.RemotingClientIsRegistered == false)
                throw new RemotingException("Failed to find .NET REMOTING INFO for: RTD.Remoting.WellKnown.IBroadcaster in " + remotingConfigFile);
        }

        /// <summary>
        /// If this object/assembly is registered with .net REMOTING as a client
        /// </summary>
        private bool RemotingClientIsRegistered
        {
            get
            {
                // Get all of the wellknown clients registered in remoting
                // Note:  (sometimes at debug time this concept fails because visual studio will usually call into its own copy of REMOTING and it gets confused) - no harm
                WellKnownClientTypeEntry[] registeredClientTypes = RemotingConfiguration.GetRegisteredWellKnownClientTypes();

                // Loop through and find if we are already registered
                bool retVal = false;
                foreach (WellKnownClientTypeEntry remoted in registeredClientTypes)
                {
                    if (remoted.ObjectType.Equals(typeof(IBroadcaster)))
                        retVal = true;
                }

                return retVal;
            }
        }

        /// <summary>
        /// Message arrived
        /// </summary>
        public event MessageArrivedHandler MessageArrived
        {
            add { itsMessageArrivedHandler += value; }
            remove { itsMessageArrivedHandler -= value; }
        }
        #endregion

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(RemotingBroadcasterManager));
    }
}
