/*
 * Binary serialization of [Serializable] object graphs with the BinaryFormatter, to and from
 * streams and byte arrays. What one helper writes any other reads back, in this process or in
 * another one that loads the same assemblies.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Common.Logging;

namespace Common.Serialization
{
	/// <summary>
	/// Serializes object graphs in the binary format.
	/// </summary>
	[Serializable]
	public class SerializationHelper : ISerializationHelper
	{
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(SerializationHelper));

		/// <summary>
		/// Writes the graph to the stream in the binary format.
		/// </summary>
		public virtual void SerializeAsBinary(object graph, Stream stream)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[SerializeAsBinary] called");

			new BinaryFormatter().Serialize(stream, graph);
		}

		/// <summary>
		/// Reads one graph written by <see cref="SerializeAsBinary"/> from the stream.
		/// </summary>
		public virtual object DeserializeFromBinary(Stream stream)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DeserializeFromBinary] called");

			return new BinaryFormatter().Deserialize(stream);
		}

		/// <summary>
		/// Returns the graph in the binary format.
		/// </summary>
		public virtual byte[] Serialize(object graph)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Serialize] called");

			using (MemoryStream stream = new MemoryStream())
			{
				SerializeAsBinary(graph, stream);
				return stream.ToArray();
			}
		}

		#region ISerializationHelper Members

		/// <summary>
		/// See <see cref="ISerializationHelper.Serialize"/>.
		/// </summary>
		public virtual void Serialize(object graph, Stream stream)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Serialize(object, Stream)] called");

			SerializeAsBinary(graph, stream);
		}

		/// <summary>
		/// See <see cref="ISerializationHelper.Deserialize{T}"/>.
		/// </summary>
		public virtual T Deserialize<T>(Stream stream)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Deserialize<T>] called");

			return (T)DeserializeFromBinary(stream);
		}

		#endregion
	}
}
