using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Common.Logging.Log4Net
{
    [Serializable]
    public class SnmpTrapObjectIdentifier
    {
        static private ILog theLog = new LoggerManager().GetLogger(typeof(SnmpTrapObjectIdentifier));

        private string itsObjectID;
        private int itsGenericType;
        private int itsSpecificType;
        private int itsVariableID;

        #region SnmpTrapObjectIdentifier

        public SnmpTrapObjectIdentifier(string objectID, int genericType, int specificType)
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[SnmpTrapObjectIdentifier] called");

            itsObjectID = objectID;
            itsGenericType = genericType;
            itsSpecificType = specificType;
        }

        #endregion

        /// <summary>
        /// Gets the next variable ID.
        /// </summary>
        public virtual byte[] GetNextVariableID()
        {
            // Each call yields a new ID under objectID.generic.specific, numbered from 1; with
            // "1.3.6" and types 6 and 2, the first call gives "1.3.6.6.2.1".
            string id =
                (String.Format("{0}.{1}.{2}.{3}",
                               itsObjectID,
                               itsGenericType,
                               itsSpecificType,
                               ++itsVariableID));

            return SerializeObjectIdentifier(id);
        }

        /// <summary>
        /// Gets the object ID.
        /// </summary>
        public virtual byte[] GetObjectID()
        {
            return SerializeObjectIdentifier(itsObjectID);
        }

        /// <summary>
        /// Gets the identifier precision.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        protected virtual int GetIdentifierPrecision(ulong identifier)
        {
            // Based on the build in Log2 function

            if (identifier == 0)
                return 0;

            int min = 0;
            int max = 32;

            while ((max - min) > 1)
            {
                int medium = (min + max)/2;

                if ((identifier >> medium) != 0)
                    min = medium;
                else
                    max = medium;
            }

            // Returns the bit length of the value: for 300 this gives 9, for 127 it gives 7. The
            // search covers only the low 32 bits.
            return max;
        }

        /// <summary>
        /// Serializes the identifier.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="value">The value.</param>
        protected virtual void SerializeIdentifier(Stream stream, ulong value)
        {
            // Base-128 encoding, high groups first with the continuation bit 0x80 set. For 300 the
            // precision is 9, so limit is 1 and the bytes are 0x82 then 0x2C; values up to 127
            // take one byte.
            int limit = ((GetIdentifierPrecision(value) - 1)/7);
            for (int i = limit; i > 0; i--)
                stream.WriteByte((byte)(0x80 | ((value >> (i*7)) & 0x7F)));

            stream.WriteByte((byte)(value & 0x7F));
        }

        /// <summary>
        /// Serializes the identifiers.
        /// </summary>
        /// <param name="identifiers">The identifiers.</param>
        protected virtual byte[] SerializeIdentifiers(ulong[] identifiers)
        {
            var stream = new MemoryStream();

            SerializeIdentifiersUsedForIdentification(stream, identifiers);
            SerializeIdentifiersUsedForRegistration(stream, identifiers);

            return stream.ToArray();
        }

        /// <summary>
        /// Serializes the identifiers used for identification.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="identifiers">The identifiers.</param>
        protected virtual void SerializeIdentifiersUsedForIdentification(Stream stream, ulong[] identifiers)
        {
            // The first two arcs share one byte as first*40+second, so "1.3" becomes 43; this
            // needs at least two identifiers.
            stream.WriteByte((byte)((identifiers[0]*40) + identifiers[1]));
        }

        /// <summary>
        /// Serializes the identifiers used for registration.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="identifiers">The identifiers.</param>
        protected virtual void SerializeIdentifiersUsedForRegistration(Stream stream, ulong[] identifiers)
        {
            for (int index = 2; index < identifiers.Length; index++)
                SerializeIdentifier(stream, identifiers[index]);
        }

        /// <summary>
        /// Serializes the object identifier.
        /// </summary>
        /// <param name="id">The id.</param>
        protected virtual byte[] SerializeObjectIdentifier(string id)
        {
            // Each part must parse as an unsigned 64-bit number, so an empty or non-numeric part
            // throws from Convert.ToUInt64.
            if (id.Split('.').Length > 1)
                return SerializeIdentifiers(id.Split('.').Select((s) => Convert.ToUInt64(s)).ToArray());

            throw new ArgumentException(String.Format("{0} does not contain minimum of two identifiers", id));
        }
    }
}
