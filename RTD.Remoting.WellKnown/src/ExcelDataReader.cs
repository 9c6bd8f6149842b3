/*
 * Opens an Excel workbook through the ACE OLE DB provider and walks its worksheets to gather RTD
 * requests. GetExcelConnectionString picks the connection string from the file extension.
 * GetRtdRequests then opens the connection, lists the sheet names from the schema table and
 * queries the first row of each sheet. Any exception along the way is logged and turned into an
 * empty list rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    internal class ExcelDataReader {
        public IList<IRTDRequest> GetRtdRequests(string excelFilePath) {
            try {
                string oleConnection = GetExcelConnectionString(excelFilePath);
                // An empty connection string means the extension was not recognised or building
                // the string failed; both cases were already logged.
                if (string.IsNullOrEmpty(oleConnection))
                    return new List<IRTDRequest>();
                var connection = new OleDbConnection(oleConnection);
                // The using block disposes the connection on every exit, including the early
                // return and an exception caught below.
                using (connection) {
                    connection.Open();
                    DataTable schema = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    if (ReferenceEquals(schema, null)) {
                        theLog.WarnFormat("Excel File {0} had no worksheets.", excelFilePath);
                        return new List<IRTDRequest>();
                    }
                    IList<string> tableNames = new List<string>();
                    foreach (DataRow row in schema.Rows) {
                        tableNames.Add(row["TABLE_NAME"].ToString());
                    }
                    IList<IRTDRequest> rtdRequests=new List<IRTDRequest>();
                    var oleAdapter = new OleDbDataAdapter();
                    foreach (string name in tableNames) {
                        var table = new DataTable();
                        var command =
                            new OleDbCommand(string.Format(
                                "Select Top 1 * From [{0}]", name.Replace("]", "]]")), connection);
                        oleAdapter.SelectCommand = command;
                        oleAdapter.Fill(table);
                    }
                    return rtdRequests;
                }
            } catch (Exception e) {
                // Errors from opening the file, reading the schema or querying a sheet all end
                // here, so callers receive an empty list whether the workbook failed or held
                // nothing.
                theLog.Error(e, e);
                return new List<IRTDRequest>();
            }
        }

        private string GetExcelConnectionString(string excelFilePath) {
            try {
                // Path.GetExtension returns null for a null path, which makes ToLowerInvariant
                // throw and lands in the catch. A path without an extension gives an empty string
                // and reaches the warning.
                string extension = Path.GetExtension(excelFilePath);
                // The extension match ignores case; an unknown extension falls through to the warning
                // and an empty string.
                switch (extension.ToLowerInvariant()) {
                    case ".xls":
                        return
                            string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"",
                                excelFilePath);
                    case ".xlsx":
                        return
                            string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0 Xml;HDR=Yes;IMEX=1\"",
                                excelFilePath);
                    case ".xlsb":
                        return
                            string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\"",
                                excelFilePath);
                    case ".xlsm":
                        return
                            string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0 Macro;HDR=Yes;IMEX=1\"",
                                excelFilePath);
                }
                theLog.WarnFormat("Invalid Excel file extension ({0}) for file: {1}.", extension, excelFilePath);
                return string.Empty;
            } catch (Exception e) {
                theLog.Error(e, e);
                return string.Empty;
            }
        }

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ExcelDataReader));
        // ReSharper restore InconsistentNaming
    }
}
