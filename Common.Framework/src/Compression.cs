/*
 * GZip compression of byte arrays. Compress and Decompress are each other's inverse, so the
 * bytes RemoteAppender sends (Compress over SerializationHelper.Serialize) are read back by
 * CompressingSerializer.Deserialize.
 */
using System;
using System.IO;
using System.IO.Compression;
using Common.Logging;

namespace Common.Serialization
{
	/// <summary>
	/// Compresses and decompresses byte arrays.
	/// </summary>
	public class Compression
	{
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(Compression));

		/// <summary>
		/// Returns the data compressed.
		/// </summary>
		public virtual byte[] Compress(byte[] data)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Compress] called");

			using (MemoryStream output = new MemoryStream())
			{
				using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
				{
					zip.Write(data, 0, data.Length);
				}
				return output.ToArray();
			}
		}

		/// <summary>
		/// Returns the data that <see cref="Compress"/> was given.
		/// </summary>
		public virtual byte[] Decompress(byte[] compressedData)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Decompress] called");

			using (GZipStream zip = new GZipStream(new MemoryStream(compressedData), CompressionMode.Decompress))
			using (MemoryStream output = new MemoryStream())
			{
				zip.CopyTo(output);
				return output.ToArray();
			}
		}
	}
}
