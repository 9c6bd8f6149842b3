/*
 * Declares an exception whose four constructors pass their arguments unchanged to the matching
 * System.Exception constructors, adding no state of its own.
 */
using System;
using Common.Serialization;


namespace Common.Framework {
	#region Exceptions

	#region NeedToUpdateApplicationSerializationException

	[Serializable]
	public class NeedToUpdateApplicationSerializationException : Exception {

		/// <summary>
		/// This is the constructor that runtime serialization calls to rebuild the exception from
		/// stored state.
		/// </summary>
		public NeedToUpdateApplicationSerializationException(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context) {
		}

		public NeedToUpdateApplicationSerializationException(string message, Exception innerException)
			: base(message, innerException) {
		}

		public NeedToUpdateApplicationSerializationException(string message) : base(message) {
		}

		public NeedToUpdateApplicationSerializationException() {
		}
	}
	#endregion NeedToUpdateApplicationSerializationException

	#endregion Exceptions
}
