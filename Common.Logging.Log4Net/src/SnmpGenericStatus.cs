namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Reason for SNMP trap message defined by ISO/IEC 10746. Also referred to as 'generic trap' field in the 
    /// SNMP trap pdu.
    /// </summary>
    public enum SnmpGenericStatus
        : int
    {
        /// <summary>
        /// Restart, the initalization of SNMP Mangament systems.  Generated at the end of initialization.
        /// </summary>
        ColdStart = 0,

        /// <summary>
        /// Resuming from a power outage or some other external environment problem.  Generated at the 
        /// end of initialization.
        /// </summary>
        WarmStart = 1,

        /// <summary>
        /// Problem with communications between SNMP management systems.
        /// </summary>
        LinkDown = 2,

        /// <summary>
        /// Communications between SNMP management systems returned correctly.
        /// </summary>
        LinkUp = 3,

        /// <summary>
        /// Bad community name for sending SNMP message.
        /// </summary>
        AuthenticationFailure = 4,

        /// <summary>
        /// Indicates EGP protocol has determined an EGP peer has gone down in an autonomous system.
        /// </summary>
        EgpNeighborLoss = 5,

        /// <summary>
        /// A vendor specific event.
        /// </summary>
        EnterpriseSpecific = 6
    }
}
