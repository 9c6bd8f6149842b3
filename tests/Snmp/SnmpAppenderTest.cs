/*
 * Checks that an SNMP appender configured through log4net turns ILog reliability calls into SNMPv1
 * traps on a loopback UDP socket, and that it caps traps per ID per minute. Each test binds a
 * listener to a free port, points the appender at that port through Configure, logs, then takes
 * datagrams with Receive. Read peels nested BER elements by expected tag, and Integer, ObjectID
 * and Variables decode the pieces, so the asserts follow the trap layout field by field.
 */
namespace Tests.Snmp
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using Common.Logging;
    using Xunit;

    /// <summary>
    /// SnmpAppender, configured through log4net, sends an SNMPv1 trap to a UDP listener for the
    /// reliability overloads of ILog; the test reads the trap back with a small BER reader.
    /// </summary>
    public class SnmpAppenderTest
    {
        [Fact]
        public void ErrorWithReliabilityValuesSendsTrap()
        {
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                ILog log = Configure(listener, "Trap", 10);

                log.Error("Disk full", "SRC1", "Summary", MessageSeverity.Major);

                // Version 0 is SNMPv1, and 0xA4 is the Trap-PDU tag, so the message is version,
                // community string, then the PDU.
                List<byte[]> message = Read(Read(Receive(listener), 0x30)[0], 0x02, 0x04, 0xA4);
                Assert.Equal(0, Integer(message[0]));
                Assert.Equal("public", Encoding.UTF8.GetString(message[1]));
                // The PDU fields in order are enterprise OID, agent IpAddress, generic trap,
                // specific trap, TimeTicks timestamp and the variable bindings.
                List<byte[]> pdu = Read(message[2], 0x06, 0x40, 0x02, 0x02, 0x43, 0x30);
                Assert.Equal("1.3.6.1.4.1.9999", ObjectID(pdu[0]));
                Assert.Equal(4, pdu[1].Length);
                // Generic trap 6 is enterpriseSpecific, which is why the specific type 2 from the
                // configuration follows it.
                Assert.Equal(6, Integer(pdu[2]));
                Assert.Equal(2, Integer(pdu[3]));
                // TimeTicks count hundredths of a second, so 6000 allows up to one minute.
                Assert.InRange(Integer(pdu[4]), 0, 6000);
                // The last binding is the layout output, where '%level %message' gives "ERROR Disk
                // full".
                Assert.Equal(new[] { "SRC1: Summary", "SRC1: Summary", "MAJOR", "ops@example.com", "ERROR Disk full" },
                             Variables(pdu[5]));
            }
        }

        [Fact]
        public void TrapsForOneIDStopAtTheLimitPerMinute()
        {
            using (var listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                ILog log = Configure(listener, "Limit", 2);

                // With a limit of 2, the second trap carries the limit note and the third is not
                // sent, so a further receive must time out.
                for (int i = 0; i < 3; i++)
                    log.Warn("Slow", "SRC2", "Summary", MessageSeverity.Minor);

                Assert.Equal("SRC2: Summary", Message(Receive(listener)));
                Assert.Equal("SRC2: Summary (2 messages per minute limit reached)", Message(Receive(listener)));
                // Setting this before Receive keeps its 5-second default from applying, and the
                // expired wait surfaces as a SocketException.
                listener.Client.ReceiveTimeout = 500;
                Assert.Throws<SocketException>(() => Receive(listener));
            }
        }

        /// <summary>
        /// Builds the appender and a logger with additivity off from in-memory XML, so events reach
        /// only this appender.
        /// </summary>
        private static ILog Configure(UdpClient listener, string name, int maximumPerMinute)
        {
            // The listener was bound to port 0, so the port the system picked is read back from
            // its local endpoint.
            string configuration = string.Format(
                @"<log4net>
                    <appender name='{0}' type='Common.Logging.Log4Net.SnmpAppender, Common.Logging.Log4Net'>
                      <remoteAddress value='127.0.0.1' /><remotePort value='{1}' />
                      <enterpriseID value='1.3.6.1.4.1.9999' /><specificTrapType value='2' />
                      <credential value='public' /><contactAddress value='ops@example.com' />
                      <maximumNumberOfUniqueMessagesPerMinute value='{2}' />
                      <layout type='log4net.Layout.PatternLayout'><conversionPattern value='%level %message' /></layout>
                    </appender>
                    <logger name='Tests.Snmp.{0}' additivity='false'><appender-ref ref='{0}' /></logger>
                  </log4net>",
                name, ((IPEndPoint)listener.Client.LocalEndPoint).Port, maximumPerMinute);

            var manager = new LoggerManager();
            manager.Configure(new MemoryStream(Encoding.UTF8.GetBytes(configuration)));
            return manager.GetLogger("Tests.Snmp." + name);
        }

        private static byte[] Receive(UdpClient listener)
        {
            // Zero means no timeout, which would hang a test whose trap never arrives.
            if (listener.Client.ReceiveTimeout == 0)
                listener.Client.ReceiveTimeout = 5000;
            var sender = new IPEndPoint(IPAddress.Any, 0);
            return listener.Receive(ref sender);
        }

        private static string Message(byte[] trap)
        {
            List<byte[]> message = Read(Read(trap, 0x30)[0], 0x02, 0x04, 0xA4);
            // Returns the second binding's text, which carries the source and summary plus any
            // limit note.
            return Variables(Read(message[2], 0x06, 0x40, 0x02, 0x02, 0x43, 0x30)[5])[1];
        }

        /// <summary>
        /// Reads the variable bindings, checking each one's ID against enterprise.generic.specific.N.
        /// </summary>
        private static string[] Variables(byte[] bindings)
        {
            List<byte[]> sequences = Read(bindings, 0x30, 0x30, 0x30, 0x30, 0x30);
            return sequences.Select((byte[] sequence, int index) =>
            {
                List<byte[]> binding = Read(sequence, 0x06, 0x04);
                // The index is zero-based, so the bindings are numbered 1 to 5 under
                // enterprise.6.2.
                Assert.Equal("1.3.6.1.4.1.9999.6.2." + (index + 1), ObjectID(binding[0]));
                return Encoding.UTF8.GetString(binding[1]);
            }).ToArray();
        }

        /// <summary>
        /// Reads BER elements with the given tags, one after the other, filling the data, and
        /// returns their contents.
        /// </summary>
        private static List<byte[]> Read(byte[] data, params byte[] tags)
        {
            var contents = new List<byte[]>();
            int position = 0;
            foreach (byte tag in tags)
            {
                Assert.Equal(tag, data[position++]);
                // A first length byte above 0x80 gives, in its low 7 bits, how many big-endian
                // length bytes follow; for example, 0x82 0x01 0x2C means 300.
                int length = data[position++];
                if (length > 0x80)
                {
                    int count = length & 0x7F;
                    length = 0;
                    while (count-- > 0)
                        length = length * 256 + data[position++];
                }
                contents.Add(data.Skip(position).Take(length).ToArray());
                position += length;
            }
            // Every byte must belong to one of the expected elements, so trailing or missing data
            // fails the test.
            Assert.Equal(data.Length, position);
            return contents;
        }

        private static long Integer(byte[] content)
        {
            // The sign comes from the first byte as two's complement: {0xFF} is -1 and {0x01,
            // 0x00} is 256.
            long value = (sbyte)content[0];
            foreach (byte b in content.Skip(1))
                value = value * 256 + b;
            return value;
        }

        private static string ObjectID(byte[] content)
        {
            // The first byte packs the first two arcs as 40*a+b, so 43 gives 1.3.
            var parts = new List<long> { content[0] / 40, content[0] % 40 };
            long part = 0;
            foreach (byte b in content.Skip(1))
            {
                // Later arcs are base-128, with the high bit marking that more bytes follow: 0xCE
                // 0x0F gives 78*128+15 = 9999.
                part = (part << 7) | (b & 0x7F);
                if (b < 0x80)
                {
                    parts.Add(part);
                    part = 0;
                }
            }
            return string.Join(".", parts);
        }
    }
}
