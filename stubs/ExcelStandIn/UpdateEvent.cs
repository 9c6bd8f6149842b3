// Stand-in for Excel's side of IRTDUpdateEvent: when the add-in says new values are ready, it asks for
// them with RefreshData and prints each topic id and value, as Excel would put them in the cells.
using System;

using Microsoft.Office.Interop.Excel;

namespace ExcelStandIn {
	/// <summary>
	/// Fetches and prints the updated values of the add-in.
	/// </summary>
	public class UpdateEvent : IRTDUpdateEvent {
		private readonly IRtdServer itsServer;

		public UpdateEvent(IRtdServer server) {
			itsServer = server;
		} // end UpdateEvent()

		public void UpdateNotify() {
			int topicCount = 0;
			Array values = itsServer.RefreshData(ref topicCount);
			for (int i = 0; i < topicCount; i++)
				Console.WriteLine("RefreshData {0}: {1}", values.GetValue(0, i), values.GetValue(1, i));
		} // end UpdateNotify()
	} // end class UpdateEvent
} // end namespace ExcelStandIn
