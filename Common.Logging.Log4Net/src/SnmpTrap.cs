using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Defines an SNMPv1 trap message (RFC 1157), encoded with the basic encoding rules so that any
    /// SNMP manager can read it. The variables are the ID, message, status and contact address of
    /// the <see cref="T:Common.Logging.Log4Net.SnmpTrapInformation"/>, then the rendered message,
    /// numbered enterprise.generic.specific.1 to .5.
    /// </summary>
    public class SnmpTrap
    {
        static private ILog theLog = new LoggerManager().GetLogger(typeof(SnmpTrap));

        private string itsMessage;
        private SnmpTrapInformation itsInformation;

        #region SnmpTrap

        public SnmpTrap(string message, SnmpTrapInformation information)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[SnmpTrap] called");

            itsMessage = message;
            itsInformation = information;
        }

        #endregion

        /// <summary>
        /// Gets the trap information.
        /// </summary>
        protected virtual SnmpTrapInformation Information
        {
            get { return itsInformation; }
        }

        /// <summary>
        /// Gets the rendered message, cut to the maximum message length.
        /// </summary>
        protected virtual string Message
        {
            get
            {
                return itsMessage.Length > Information.MaximumMessageLength
                           ? itsMessage.Substring(0, Information.MaximumMessageLength)
                           : itsMessage;
            }
        }

        /// <summary>
        /// Gets the bytes of the trap message.
        /// </summary>
        public virtual byte[] Value
        {
            get
            {
                if (theLog.IsTraceEnabled)
                    theLog.Trace("[Value] called");

                var identifier = new SnmpTrapObjectIdentifier(Information.EnterpriseID,
                                                              (int)Information.GenericTrapType,
                                                              Information.SpecificTrapType);

                byte[] pdu = Serialize(SnmpDataType.TrapV1Pdu,
                                       Serialize(SnmpDataType.ObjectIdentifier, identifier.GetObjectID()),
                                       Serialize(SnmpDataType.IPAddress, Information.ServerIP.GetAddressBytes()),
                                       SerializeInteger(SnmpDataType.Integer32, (int)Information.GenericTrapType),
                                       SerializeInteger(SnmpDataType.Integer32, Information.SpecificTrapType),
                                       // TimeTicks are an unsigned 32-bit count that wraps around.
                                       SerializeInteger(SnmpDataType.TimeTicks, Information.Uptime & 0xFFFFFFFF),
                                       SerializeVariables(identifier));

                // Version 0 is SNMPv1; the credential is the community.
                return Serialize(SnmpDataType.Sequence,
                                 SerializeInteger(SnmpDataType.Integer32, 0),
                                 SerializeString(SnmpDataType.OctetString, Information.Credential),
                                 pdu);
            }
        }

        /// <summary>
        /// Serializes the variable bindings.
        /// </summary>
        /// <param name="identifier">The identifier giving each variable its ID.</param>
        protected virtual byte[] SerializeVariables(SnmpTrapObjectIdentifier identifier)
        {
            string[] values =
                {
                    Information.ID, Information.Message, Information.Status, Information.ContactAddress, Message
                };

            return Serialize(SnmpDataType.Sequence,
                             values.Select(
                                 (string value) =>
                                 Serialize(SnmpDataType.Sequence,
                                           Serialize(SnmpDataType.ObjectIdentifier, identifier.GetNextVariableID()),
                                           SerializeString(SnmpDataType.DisplayString, value))
                                 ).ToArray());
        }

        /// <summary>
        /// Serializes a string; null gives an empty string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        protected virtual byte[] SerializeString(SnmpDataType type, string value)
        {
            return Serialize(type, Encoding.Default.GetBytes(value ?? String.Empty));
        }

        /// <summary>
        /// Serializes an integer in the fewest two's complement bytes, high byte first.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        protected virtual byte[] SerializeInteger(SnmpDataType type, long value)
        {
            var bytes = new MemoryStream();
            for (int shift = 56; shift > 0; shift -= 8)
            {
                // A high byte is left out while it only repeats the sign of the byte after it.
                long rest = value >> (shift - 1);
                if (bytes.Length > 0 || (rest != 0 && rest != -1))
                    bytes.WriteByte((byte)(value >> shift));
            }
            bytes.WriteByte((byte)value);

            return Serialize(type, bytes.ToArray());
        }

        /// <summary>
        /// Serializes the contents as one element: its type, its length and the contents.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="contents">The contents.</param>
        protected virtual byte[] Serialize(SnmpDataType type, params byte[][] contents)
        {
            var stream = new MemoryStream();
            int length = contents.Sum((byte[] content) => content.Length);

            stream.WriteByte((byte)type);
            // A length under 128 takes one byte; a longer one is 0x80 plus its byte count, then
            // the bytes.
            if (length < 0x80)
                stream.WriteByte((byte)length);
            else
            {
                byte[] lengthBytes = BitConverter.GetBytes(length).Reverse().SkipWhile((byte b) => b == 0).ToArray();
                stream.WriteByte((byte)(0x80 | lengthBytes.Length));
                stream.Write(lengthBytes, 0, lengthBytes.Length);
            }

            foreach (byte[] content in contents)
                stream.Write(content, 0, content.Length);

            return stream.ToArray();
        }
    }
}
