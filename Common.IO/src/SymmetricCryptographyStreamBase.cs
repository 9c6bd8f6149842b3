/*
 * Wraps a caller's stream in a CryptoStream, so bytes are encrypted when written or decrypted when
 * read, and leaves the choice of algorithm to subclasses. The constructor builds the CryptoStream
 * once and Source returns it, so every StreamBase operation, and disposal, acts on the
 * cryptographic layer rather than on the raw stream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Common.Cryptography;
using Common.Logging;

namespace Common.IO
{
	public abstract class SymmetricCryptographyStreamBase
		: StreamBase
	{
		protected abstract ISymmetricAlgorithm GetCryptographyAlgorithm ( string secret );

		protected SymmetricCryptographyStreamBase ( Stream stream, CryptoStreamMode mode, string secret )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[SymmetricCryptographyStreamBase] called");
			// The virtual GetCryptographyStream, and through it the abstract algorithm factory,
			// runs here, before any derived constructor body has set its fields.
			this.itsEncryptionStream = this.GetCryptographyStream(stream, mode, secret);
		}
		#region overrides
		public override System.IO.Stream Source
		{
			get
			{
				return this.itsEncryptionStream;
			}
		}

		public override void Flush()
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Flush] called");
			// The padded last block can be written only once, so the CryptoStream writes it when it is
			// disposed; data can still be added after this flush.
			base.Flush();
		}

		public override int Read ( byte[] buffer, int offset, int count )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Read] called");
			return this.Source.Read(buffer, offset, count);
		}

		public override void Write ( byte[] buffer, int offset, int count )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Write] called");
			this.Source.Write(buffer, offset, count);
		}
		#endregion

		protected virtual CryptoStream GetCryptographyStream ( Stream stream, CryptoStreamMode mode, String secret )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[GetCryptographyStream] called");
			ISymmetricAlgorithm cryptography = GetCryptographyAlgorithm(secret);
			// Read mode pairs with a decryptor because reading turns stored ciphertext into
			// plaintext; any other mode gets an encryptor.
			ICryptoTransform encryptor = Object.Equals(mode, CryptoStreamMode.Read) ? cryptography.CreateDecryptor() : cryptography.CreateEncryptor();
			return new CryptoStream(stream, encryptor, mode);
		}

		#region members
		private CryptoStream itsEncryptionStream;
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SymmetricCryptographyStreamBase));
		#endregion
	}
}
