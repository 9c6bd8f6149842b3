// Stand-in for Excel's IRtdServer interface (Microsoft.Office.Interop.Excel), which no package serves
// here: only the members RTD.Remoting.Client implements, in the shapes its signatures use.
using System;

namespace Microsoft.Office.Interop.Excel {
	/// <summary>
	/// The calls Excel makes on a real-time data server.
	/// </summary>
	public interface IRtdServer {
		/// <summary>
		/// Called once when the server is first used; <paramref name="callbackObject"/> is told of new values.
		/// </summary>
		int ServerStart(IRTDUpdateEvent callbackObject);

		/// <summary>
		/// Called when a cell starts tracking the topic <paramref name="topicID"/> given by <paramref name="strings"/>.
		/// </summary>
		object ConnectData(int topicID, ref Array strings, ref bool getNewValues);

		/// <summary>
		/// Called when Excel asks for the updated values; returns topic ids and values, two rows.
		/// </summary>
		Array RefreshData(ref int topicCount);

		/// <summary>
		/// Called when a cell no longer tracks the topic <paramref name="topicID"/>.
		/// </summary>
		void DisconnectData(int topicID);

		/// <summary>
		/// Called by Excel to check the server is still alive.
		/// </summary>
		int Heartbeat();

		/// <summary>
		/// Called when Excel no longer uses the server.
		/// </summary>
		void ServerTerminate();
	} // end interface IRtdServer
} // end namespace Microsoft.Office.Interop.Excel
