/*
 * Wraps a System.Data.DataTable behind IDataTable and hands it back unchanged through the
 * DataTable property; the constructor does not check for null.
 */
using System;
using System.Data;

namespace Common.Framework
{
	[Serializable]
	public class DataTableImp : IDataTable
	{
		public DataTableImp(DataTable table)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataTableImp] called");
			
			itsTable = table;
		}
		
		public virtual DataTable DataTable { get { return itsTable; } }
		
		DataTable itsTable;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(DataTableImp));
	}
}
