/*
 * Supplies IsolatedStorageBase with the isolated store kept per user and assembly identity,
 * wrapped in an IsolatedStorageAdapter; the optional directory goes unchanged to the base
 * constructor.
 */
using System.IO.IsolatedStorage;
using Common.Logging;

namespace Common.IO
{
	public class NormalIsolatedStorage
		: IsolatedStorageBase
	{
		public NormalIsolatedStorage ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[NormalIsolatedStorage] called");
		}

		public NormalIsolatedStorage ( string directory )
			: base(directory)
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[NormalIsolatedStorage(string directory)] called");
		}

		protected override IIsolatedStorage GetIsolatedStorage ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[GetIsolatedStorage] called");
			// Each call opens the store again and wraps it in a new adapter.
			return new IsolatedStorageAdapter(IsolatedStorageFile.GetUserStoreForAssembly());
		}

		#region members
		private static ILog theLog = new LoggerManager().GetLogger(typeof(NormalIsolatedStorage));
		#endregion
	}
}
