/*
 * Domain exception raised when a contract date cannot be converted. Besides the message
 * constructor, it offers the serialization constructor so instances can be rebuilt when
 * deserialized; both constructors only add trace logging to the base behaviour.
 */
using System;
using System.Runtime.Serialization;
using Common.Exception;
using Common.Logging;

namespace Markets.Domain
{
	[Serializable]
	public class ContractDateCannotBeConvertedException : DomainException
	{
		public ContractDateCannotBeConvertedException(string message) : base(message)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContractDateCannotBeConvertedException(string message)] called");
		}

		/// <summary>
		/// Forwards to the base serialization constructor, as the [Serializable] exception pattern
		/// requires.
		/// </summary>
		public ContractDateCannotBeConvertedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ContractDateCannotBeConvertedException(SerializationInfo info, StreamingContext context)] called");
		}

		#region Logging

		private static ILog theLog = new LoggerManager().GetLogger(typeof (ContractDateCannotBeConvertedException));

		#endregion
	}
}
