/*
 * Merges one data set into another by moving whole tables. Each source table with at least one row
 * leaves the source set and replaces the target's table of the same name, which is removed and
 * disposed. The moved table is then stored, through reflection, into the target's field named
 * "table" plus the table name. Empty source tables leave the target's table as it was.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using System;
using System.Data;

namespace Common.Framework
{
	public class DataSetMergerThatReplacesTargetTableWithSourceTable : DataSetMergerBase
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DataSetMergerThatReplacesTargetTableWithSourceTable));

		public DataSetMergerThatReplacesTargetTableWithSourceTable(IDataSet mergeFromDataSet, IDataSet mergeToDataSet)
			: base(mergeFromDataSet, mergeToDataSet)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataSetMergerThatReplacesTargetTableWithSourceTable] called");
		}

		protected virtual void AddReplacementDataTable(DataTable fromTable)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[AddReplacementDataTable] called");
		
			// A DataTable can belong to only one DataSet, so it must leave the source collection
			// before the target can take it; afterwards the source set no longer holds this table.
			MergeFrom.DataSet.Tables.Remove(fromTable);
			MergeTo.DataSet.Tables.Add(fromTable);
			
			// Runs after both moves, so the table is already in the target collection when the
			// field update is tried.
			TryCatchExecution.ExecuteWithNoLogging(() => ReplaceTypedDataTableField(fromTable));
		}

		#region Overrides of DataSetMergerBase

		protected override void InternalMerge()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Merge] called");

			// we need to snapshot the tables first to avoid modifying the collection while we are iterating over it (if tables are added to collection when added, we need this snapshot)
			var tableNames = MergeFrom.DataSet.Tables.Cast<DataTable>().Select(table => table.TableName).ToList();

			foreach (var tableName in tableNames)
			{
				// Example: the source holds Orders with 3 rows and Notes with none. Only Orders
				// replaces the target's Orders, and the target's Notes is left alone.
				if (MergeFrom.DataSet.Tables[tableName].Rows.Count > 0) ReplaceDataTable(MergeFrom.DataSet.Tables[tableName]);
			}
		}

		#endregion

		protected virtual void RemoveExistingDataTable(string tableName)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[RemoveExistingDataTable] called");
			
			if (!MergeTo.DataSet.Tables.Contains(tableName)) return;
			
			var toTable = MergeTo.DataSet.Tables[tableName];
			MergeTo.DataSet.Tables.Remove(toTable);
			// The old target table is out of the collection before it is handed to Disposer.
			new Disposer().Dispose(toTable);
		}

		protected virtual void ReplaceDataTable(DataTable fromTable)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ReplaceDataTable] called");

			RemoveExistingDataTable(fromTable.TableName);
			AddReplacementDataTable(fromTable);
		}

		protected virtual void ReplaceTypedDataTableField(DataTable dataTable)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ReplaceTypedDataTableField] called");
			
			ReflectionHelper.SetField(MergeTo.DataSet, "table" + dataTable.TableName, dataTable);
		}
	}
}
