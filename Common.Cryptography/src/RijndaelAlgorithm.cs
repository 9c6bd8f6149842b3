/*
 * Derives a fixed key and IV from a text secret. The secret's bytes are hashed with SHA-384, and
 * the 48-byte digest is split into a 32-byte key and a 16-byte IV. The base class applies them to
 * the RijndaelManaged instance it wraps.
 */
namespace Common.Cryptography
{
	// CLR Namespaces
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Security.Cryptography;
	using System.Text;

    // Logging Mechanism
	using Common.Logging;

    public class RijndaelAlgorithm : SymmetricAlgorithmBase
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RijndaelAlgorithm));

        public RijndaelAlgorithm(String secret) : base(secret)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RijndaelAlgorithm] called");
        }

        protected override List<Byte> GetInitializationHash(String secret)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetInitializationHash] called");
            
			// Bytes come from Encoding.Default, so a secret with non-ASCII characters gives the
			// same key only where that default encoding is the same; a null secret throws here.
			using(MemoryStream memoryStream = new MemoryStream(Encoding.Default.GetBytes(secret)))
			{
				using(SHA384Managed sha384 = new SHA384Managed())
				{
					return new List<Byte>(sha384.ComputeHash(memoryStream));
				}
			}
        }

        protected override Byte[] GetInitializationKey(List<Byte> hash)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetInitializationKey] called");
            
            // Bytes 0 to 31 of the digest give a 256-bit key.
            return hash.GetRange(0, 32).ToArray();
        }

        protected override Byte[] GetInitializationVector(List<Byte> hash)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetInitializationVector] called");
            
            // Bytes 32 to 47 give the 16-byte IV that Rijndael's default 128-bit block needs; the
            // two ranges do not overlap.
            return hash.GetRange(32, 16).ToArray();
        }

        protected override SymmetricAlgorithm GetSymmetricAlgorithm()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetSymmetricAlgorithm] called");
            
            return new RijndaelManaged();
        }
    }
}
