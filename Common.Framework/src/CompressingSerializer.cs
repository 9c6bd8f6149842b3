/*
 * A SerializationHelper whose byte arrays are compressed: Serialize compresses the binary form,
 * Deserialize(byte[]) decompresses and reads it back.
 */
using System;
using System.IO;
using Common.Logging;

namespace Common.Serialization
{
	/// <summary>
	/// Serializes to and from compressed byte arrays.
	/// </summary>
	[Serializable]
	public class CompressingSerializer : SerializationHelper
	{
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(CompressingSerializer));
		private static readonly Compression theCompression = new Compression();

		/// <summary>
		/// Returns the graph's binary form, compressed. Overrides the base so that callers holding
		/// a SerializationHelper also get the compressed form.
		/// </summary>
		public override byte[] Serialize(object graph)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Serialize] called");

			return theCompression.Compress(base.Serialize(graph));
		}

		/// <summary>
		/// Reads back a graph from bytes made by <see cref="Serialize(object)"/>.
		/// </summary>
		public virtual object Deserialize(byte[] compressedData)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Deserialize] called");

			using (MemoryStream stream = new MemoryStream(theCompression.Decompress(compressedData)))
			{
				return DeserializeFromBinary(stream);
			}
		}
	}
}
