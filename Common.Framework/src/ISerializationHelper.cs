/*
 * Writes an object graph to a stream and reads it back as a given type, in the format of
 * SerializationHelper.
 */
using System.IO;

namespace Common.Serialization
{
	/// <summary>
	/// Serializes an object graph to a stream and deserializes it back.
	/// </summary>
	public interface ISerializationHelper
	{
		/// <summary>
		/// Writes the graph to the stream.
		/// </summary>
		void Serialize(object graph, Stream stream);

		/// <summary>
		/// Reads one graph from the stream; it must be a <typeparamref name="T"/>.
		/// </summary>
		T Deserialize<T>(Stream stream);
	}
}
