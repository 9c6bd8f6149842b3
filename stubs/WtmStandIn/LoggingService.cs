// Stand-in for the logging service (status report service) whose address the WTM hands out as
// WtmInfo.SRSLocation: it unpacks each batch the add-in's RemoteAppender sends and prints every entry.
using System;
using System.Collections.Generic;

using Common.Domain;
using Common.Serialization;

using Logging.Remote;

namespace WtmStandIn {
	/// <summary>
	/// Prints the log entries sent to it.
	/// </summary>
	public class LoggingService : MarshalByRefObject, ILoggingService {
		/// <summary>
		/// Lives as long as the program.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		} // end InitializeLifetimeService()

		/// <summary>
		/// Unpacks a batch: compressed, serialized RemoteAppenderLoggingInformation entries.
		/// </summary>
		public void ProcessMessage(IAuthenticationCredentials credentials, byte[] loggingInformation) {
			IList<RemoteAppenderLoggingInformation> entries =
				(IList<RemoteAppenderLoggingInformation>) new CompressingSerializer().Deserialize(loggingInformation);
			string user = ReferenceEquals(credentials, null) ? "(no credentials)" : credentials.UserName.ToString();
			foreach (RemoteAppenderLoggingInformation entry in entries)
				Console.WriteLine("Log from {0}: {1} {2}", user, entry.Level, entry);
		} // end ProcessMessage()
	} // end class LoggingService
} // end namespace WtmStandIn
