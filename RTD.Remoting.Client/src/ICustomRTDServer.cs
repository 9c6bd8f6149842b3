using System;
using Microsoft.Office.Interop.Excel;
using RTD.Remoting.WellKnown;

namespace RTD.Remoting.Client {
	/// <summary>
	/// Interface that provides the method via which Excel will
	/// communicate with this RTDServer.  These are the methods that Excel
	/// will use, but only the framework will call directly.
	/// </summary>
	public interface ICustomRTDServer : IRtdServer, IDisposable {
		/// <summary>
		/// Gets an IBroadcasteManager that can be used for subscription services
		/// </summary>
		IBroadcasterManager Broadcaster { get; }
	} // end interface ICustomRTDServer
} // end namespace RTD.Remoting.Client
