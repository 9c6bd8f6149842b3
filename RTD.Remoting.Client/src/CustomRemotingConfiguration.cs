namespace RTD.Remoting.Client
{
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Collections;
    using System.Xml;
    using System.Xml.XPath;

    using Common.Logging;
    using Common.Domain;

    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Ipc;
    using System.Runtime.Serialization.Formatters;
    using System;

    /// <summary>
    /// Represents a custom .net REMOTING configuration
    /// </summary>
    public class CustomRemotingConfiguration
    {
        /// <summary>
        /// The configuration xml document
        /// </summary>
        private XPathDocument itsDocument;
        /// <summary>
        /// The xpathnavigator to the configuration xml document
        /// </summary>
        private XPathNavigator itsNavigator;
        /// <summary>
        /// The unique identifier to use
        /// </summary>
        private IUID itsUid;
        /// <summary>
        /// The configuration File
        /// </summary>
        private String itsConfigFile;

        /// <summary>
        /// The explicit ctor
        /// </summary>
        /// <param name="uid">The unique identifier</param>
        /// <param name="remotingConfigFile">The .NET REMOTING configuration file to parse</param>
        public CustomRemotingConfiguration(IUID uid, String remotingConfigFile)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CustomRemotingConfiguration] called");

            if (object.ReferenceEquals(uid, null)) throw new ArgumentNullException("uid");
            if (string.IsNullOrEmpty(remotingConfigFile)) throw new ArgumentException("remotingConfigFile cannot be null or empty");

            //store our configFile
            itsConfigFile = remotingConfigFile;

            // Load the xml document using xpath expressions
            using (XmlTextReader reader = new XmlTextReader(remotingConfigFile))
            {
                reader.XmlResolver = null;
                itsDocument = new XPathDocument(reader);
            }
            itsNavigator = itsDocument.CreateNavigator();
            itsUid = uid;
        }

        /// <summary>
        /// The implicit ctor, using a default <see cref="GuidUID"/> if one was not supplied
        /// </summary>
        /// <param name="remotingConfigFile">The .NET REMOTING configuration file to parse</param>
        public CustomRemotingConfiguration(String remotingConfigFile)
            : this(new GuidUID(), remotingConfigFile)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[CustomRemotingConfiguration] called");
            if (string.IsNullOrEmpty(remotingConfigFile)) throw new ArgumentException("remotingConfigFile cannot be null or empty");
        }

        /// <summary>
        /// Implements a unique name identifier
        /// </summary>
        public String Name
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[Name] getter called");

                return String.Format("{0}:{1}", Assembly.GetExecutingAssembly().GetName().Name, itsUid.Value);
            }
        }


        /// <summary>
        /// Configure this <see cref="CustomRemotingConfiguration"/> object
        /// </summary>
        /// <param name="useSecure">True if secure, otherwise false</param>
        /// <exception cref="RemotingException">Thrown when trying to register a .NET remoting client object without a type or url</exception>
        public void Configure(bool useSecure)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Configure] called");

            if (string.IsNullOrEmpty(this.RemoteObjectType) || string.IsNullOrEmpty(this.RemoteObjectUrl))
                throw new RemotingException("Failed to find .NET REMOTING wellknown 'type' or 'url' for: RTD.Remoting.WellKnown.IBroadcaster in " + itsConfigFile);

            Hashtable properties = new Hashtable();

            //specify a name(IpcChannel will use this as the portname, we override the property with our own unique one so it will work)
            properties["portName"] = Name;

            //specify a unique name also
            properties["name"] = Name;

            //specify secure if we should
            properties["secure"] = useSecure.ToString();

            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            
            // Only the WTM's callbacks arrive on this channel, and they carry messages, not delegates or
            // object references, so the low filter level is enough
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
            
            IpcChannel channel = new IpcChannel(properties, clientProvider, serverProvider);

            //register the channel
            ChannelServices.RegisterChannel(channel, false);

            //register type
            RemotingConfiguration.RegisterWellKnownClientType(Type.GetType(this.RemoteObjectType), this.RemoteObjectUrl);
        }

        #region Remoting Configuration helper properties ...

        /// <summary>
        /// Returns the type of the remote object as specified in the .NET Remoting Client config
        /// </summary>
        public string RemoteObjectType
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[RemoteObjectType] getter called");

                return itsNavigator.Evaluate("string(/configuration/system.runtime.remoting/application/client/wellknown/@type)") as string;
            }
        }

        /// <summary>
        /// Returns the the URL of the remote object as specified in the .NET Remoting Client config.
        /// </summary>
        public string RemoteObjectUrl
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[RemoteObjectUrl] getter called");

                return itsNavigator.Evaluate("string(/configuration/system.runtime.remoting/application/client/wellknown/@url)") as string;
            }
        }

        #endregion

        private static ILog theLog = new LoggerManager().GetLogger(typeof(CustomRemotingConfiguration));
    }
}
