/*
 * Serialization surrogate whose behavior comes from two delegates given at construction. Serialize
 * passes the object and its SerializationInfo to the serialize delegate. Deserialize returns
 * whatever the deserialize delegate builds from the object and info. The streaming context and the
 * surrogate selector are not passed on.
 */
using System.Runtime.Serialization;
using Common.Logging;

namespace Common.Framework
{
	public class DynamicSerializationSurrogate : SerializationSurrogateBase
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DynamicSerializationSurrogate));

		/// <summary>
		/// Neither delegate is checked in the constructor, so both must be set before any
		/// serialization call reaches them.
		/// </summary>
		private GenericDelegate<object, SerializationInfo> itsSerialize;
		private Function<object, SerializationInfo, object> itsDeserialize;

		public DynamicSerializationSurrogate(IAssemblyQualifiedTypeName assemblyQualifiedTypeName, GenericDelegate<object, SerializationInfo> serialize, Function<object, SerializationInfo, object> deserialize)
			: base(assemblyQualifiedTypeName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DynamicSerializationSurrogate] called");

			itsSerialize = serialize;
			itsDeserialize = deserialize;
		}
		
		#region Overrides of SerializationSurrogateBase

		protected override object Deserialize(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Deserialize] called");

			return itsDeserialize(obj, info);
		}

		protected override void Serialize(object obj, SerializationInfo info, StreamingContext context)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Serialize] called");

			itsSerialize(obj, info);
		}

		#endregion
	}
}
