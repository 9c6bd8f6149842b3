/*
 * Exception type carrying no extra data: each constructor only forwards its arguments to the base
 * Exception, including the serialization constructor used when an instance is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace Common.Framework
{
	[Serializable]
	public class ProcessNotFoundException: Exception
	{
		public ProcessNotFoundException()
		{
		}

		public ProcessNotFoundException(string message)
			: base(message)
		{
		}

		public ProcessNotFoundException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		protected ProcessNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
