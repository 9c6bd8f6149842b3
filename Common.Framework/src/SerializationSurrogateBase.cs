/*
 * Base for serialization surrogates that record an object under a given assembly and type name.
 * GetObjectData stamps SerializationInfo with those names from the IAssemblyQualifiedTypeName,
 * then lets the subclass write fields in Serialize. SetObjectData passes straight to the
 * subclass's Deserialize. Subclasses supply only the two abstract methods.
 */
using System;
using System.Runtime.Serialization;
using Common.Logging;
using Common.Serialization;

namespace Common.Framework
{
	[Serializable]
	public abstract class SerializationSurrogateBase: ISerializationSurrogate
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(SerializationSurrogateBase));

		private IAssemblyQualifiedTypeName itsAssemblyQualifiedTypeName;

		protected SerializationSurrogateBase(IAssemblyQualifiedTypeName assemblyQualifiedTypeName)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[SerializationSurrogate] called");

			itsAssemblyQualifiedTypeName = assemblyQualifiedTypeName;
		}
		#region ISerializationSurrogate Members
		public virtual void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[GetObjectData] called");

			// These names are set before Serialize runs, so a subclass can still overwrite them.
			// Otherwise the stream names this target type rather than the object's own.
			info.AssemblyName = itsAssemblyQualifiedTypeName.AssemblyName;
			info.FullTypeName = itsAssemblyQualifiedTypeName.TypeName;

			Serialize(obj, info, context);
		}
		public virtual object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[SetObjectData] called");

			return Deserialize(obj, info, context, selector);
		}
		#endregion
		protected abstract object Deserialize(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector);
		protected abstract void Serialize(object obj, SerializationInfo info, StreamingContext context);
	}
}
