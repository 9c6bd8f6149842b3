/*
 * Fixes the algorithm for the symmetric cryptography stream: the constructor's secret reaches
 * GetCryptographyAlgorithm through the base constructor and becomes a RijndaelAlgorithm, which
 * supplies the encryptor or decryptor.
 */
using System.IO;
using System.Security.Cryptography;
using Common.Cryptography;
using Common.Logging;

namespace Common.IO
{
	public class SymmetricCryptographyStream
		: SymmetricCryptographyStreamBase
	{
		#region constructors
		public SymmetricCryptographyStream ( Stream stream, CryptoStreamMode mode, string secret )
			: base (stream, mode, secret)
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[SymmetricCryptographyStream] called");
		}
		#endregion
		#region overriden methods
		/// <summary>
		/// Runs from inside the base constructor, before this class's constructor body, so it must
		/// not rely on instance state.
		/// </summary>
		protected override ISymmetricAlgorithm GetCryptographyAlgorithm ( string secret )
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetCryptographyAlgorithm] called");
			return new RijndaelAlgorithm(secret);
		}
		#endregion
		#region members
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SymmetricCryptographyStream));
		#endregion
	}
}
