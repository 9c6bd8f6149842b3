// Stand-in for Excel's IRTDUpdateEvent interface (Microsoft.Office.Interop.Excel), which no package serves
// here: only the member RTD.Remoting.Client calls.
namespace Microsoft.Office.Interop.Excel {
	/// <summary>
	/// The callback a real-time data server uses to tell Excel that new values are ready.
	/// </summary>
	public interface IRTDUpdateEvent {
		/// <summary>
		/// Tells Excel to call <see cref="IRtdServer.RefreshData"/>.
		/// </summary>
		void UpdateNotify();
	} // end interface IRTDUpdateEvent
} // end namespace Microsoft.Office.Interop.Excel
