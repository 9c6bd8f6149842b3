namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Defines the data types for SNMP trap messages (defined in RFC 1155, Structure and Identification of 
    /// Management Information for TCP/IP-based Internets).
    /// </summary>
    public enum SnmpDataType
        : int
    {
        /// <summary>
        /// An integer value.
        /// </summary>
        Integer32 = 0x02,

        /// <summary>
        /// A human readable display string.
        /// </summary>
        DisplayString = 0x04,

        /// <summary>
        /// An octet string, may be a human readable string or a hex encoded byte array.
        /// </summary>
        OctetString = 0x04,

        /// <summary>
        /// A variable that can change depending on the MIB definition.
        /// </summary>
        ObjectIdentifier = 0x06,

        /// <summary>
        /// A group of variables.
        /// </summary>
        Sequence = 0x30,

        /// <summary>
        /// An IP Address, 4 bytes in length.
        /// </summary>
        IPAddress = 0x40,

        /// <summary>
        /// The time since the start of the management process in 100ths of a second.
        /// </summary>
        TimeTicks = 0x43,

        /// <summary>
        /// A network address (Appletalk, IPX, IP, etc.), 4 bytes in length.
        /// </summary>
        NetworkAddress = 0x45,

        /// <summary>
        /// Represents a version 1 trap pdu type.
        /// </summary>
        TrapV1Pdu = 0xa4
    }
}
