using System.Net;

namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Holds the values of one SNMP trap <see cref="T:Common.Logging.Log4Net.SnmpTrap"/>: the trap
    /// header fields and the variables of the logging event.
    /// </summary>
    public class SnmpTrapInformation
    {
        static private ILog theLog = new LoggerManager().GetLogger(typeof(SnmpTrapInformation));

        private SnmpGenericStatus itsGenericTrapType;
        private int itsSpecificTrapType;
        private string itsEnterpriseID;
        private string itsCredential;
        private long itsUptime;
        private IPAddress itsServerIP;
        private string itsID;
        private string itsMessage;
        private string itsStatus;
        private string itsContactAddress;
        private int itsMaximumMessageLength;

        #region SnmpTrapInformation

        public SnmpTrapInformation(SnmpGenericStatus genericTrapType,
                                   int specificTrapType,
                                   string enterpriseID,
                                   string credential,
                                   long uptime,
                                   IPAddress serverIP,
                                   string id,
                                   string message,
                                   string status,
                                   string contactAddress,
                                   int maximumMessageLength)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[SnmpTrapInformation] called");

            itsGenericTrapType = genericTrapType;
            itsSpecificTrapType = specificTrapType;
            itsEnterpriseID = enterpriseID;
            itsCredential = credential;
            itsUptime = uptime;
            itsServerIP = serverIP;
            itsID = id;
            itsMessage = message;
            itsStatus = status;
            itsContactAddress = contactAddress;
            itsMaximumMessageLength = maximumMessageLength;
        }

        #endregion

        /// <summary>
        /// Gets the generic type of the trap.
        /// </summary>
        public virtual SnmpGenericStatus GenericTrapType
        {
            get { return itsGenericTrapType; }
        }

        /// <summary>
        /// Gets the type of the specific trap.
        /// </summary>
        public virtual int SpecificTrapType
        {
            get { return itsSpecificTrapType; }
        }

        /// <summary>
        /// Gets the enterprise identifier, an object identifier such as "1.3.6.1.4.1.9999".
        /// </summary>
        public virtual string EnterpriseID
        {
            get { return itsEnterpriseID; }
        }

        /// <summary>
        /// Gets the credential, sent as the SNMP community.
        /// </summary>
        public virtual string Credential
        {
            get { return itsCredential; }
        }

        /// <summary>
        /// Gets the uptime in hundredths of a second.
        /// </summary>
        public virtual long Uptime
        {
            get { return itsUptime; }
        }

        /// <summary>
        /// Gets the address of the server sending the trap.
        /// </summary>
        public virtual IPAddress ServerIP
        {
            get { return itsServerIP; }
        }

        /// <summary>
        /// Gets the ID of the event.
        /// </summary>
        public virtual string ID
        {
            get { return itsID; }
        }

        /// <summary>
        /// Gets the summary message of the event.
        /// </summary>
        public virtual string Message
        {
            get { return itsMessage; }
        }

        /// <summary>
        /// Gets the status (severity) of the event.
        /// </summary>
        public virtual string Status
        {
            get { return itsStatus; }
        }

        /// <summary>
        /// Gets the ISO contact address.
        /// </summary>
        public virtual string ContactAddress
        {
            get { return itsContactAddress; }
        }

        /// <summary>
        /// Gets the maximum length of the rendered message carried by the trap.
        /// </summary>
        public virtual int MaximumMessageLength
        {
            get { return itsMaximumMessageLength; }
        }
    }
}
