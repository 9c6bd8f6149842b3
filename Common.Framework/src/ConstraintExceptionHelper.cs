/*
 * Builds readable text reports that explain which DataTables, rows, constraints and relations may
 * have caused a constraint error. The DataSet overloads go through every table that reports
 * errors. For each such table they add the per-table row report from the DataTable overload, the
 * constraint names from GetConstraintsForTableString and the matching relations from
 * GetPossibleErrorInRelationsForTableString, with a blank line after each part. The adapter
 * overload collects the adapter's commands and passes them to the params overload. A table without
 * errors adds nothing, so a DataSet with no errors yields an empty string.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using Common.Logging;

namespace Common.Framework
{
  
    /// <summary>
    /// Adds more detail to causes of constraint exceptions in DataSets and DataTables.
    /// </summary>
    public class ConstraintExceptionHelper
    {
        /// <summary>
        /// Returns a heading line followed by one line per constraint name, or an empty string when
        /// the table has no constraints.
        /// </summary>
        public static string GetConstraintsForTableString(System.Data.DataTable dt)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetConstraintsForTableString] called");

            StringBuilder errorMessage = new StringBuilder();
            if (dt.Constraints != null && dt.Constraints.Count > 0)
            {
                errorMessage.Append("The following constraints in the table may have caused errors: ");
                errorMessage.Append(Environment.NewLine);

                foreach (Constraint constraint in dt.Constraints)
                {
                    errorMessage.Append(constraint.ConstraintName);
                    errorMessage.Append(Environment.NewLine);
                }
            }
            return errorMessage.ToString();
        }

        /// <summary>
        /// Accessing Tables means a null DataSet throws here, unlike the params overload, which
        /// returns an empty string for null.
        /// </summary>
        public static string GetDetailedConstraintError(DataSet ds)
        {
            StringBuilder errorMessage = new StringBuilder();
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.HasErrors)
                {
                    // The table report starts with its own blank line, so each erroring table is
                    // set apart from the one before it.
                    errorMessage.Append(GetDetailedConstraintError(dt));
                    errorMessage.Append(Environment.NewLine);

                    if (dt.Constraints != null && dt.Constraints.Count > 0)
                    {
                        errorMessage.Append(GetConstraintsForTableString(dt));
                        errorMessage.Append(Environment.NewLine);
                    }

                    // The relation check is made for the whole DataSet, but the called method
                    // reports only the relations that touch this table.
                    if (ds.Relations != null && ds.Relations.Count > 0)
                    {
                        errorMessage.Append(GetPossibleErrorInRelationsForTableString(ds, dt));
                        errorMessage.Append(Environment.NewLine);
                    }
                }
            }
            return errorMessage.ToString();
        }

        /// <summary>
        /// For each erroring table, the report is built the same way as in the single DataSet
        /// overload, but a null DataSet returns an empty string.
        /// </summary>
        public static string GetDetailedConstraintError(DataSet ds, params IDbCommand[] commands)
        {
            if (ds == null) return string.Empty;

            StringBuilder errorMessage = new StringBuilder();

            for (int i = 0; i < ds.Tables.Count; i++)
            {
                DataTable dt = ds.Tables[i];

                if (dt.HasErrors)
                {
                    errorMessage.Append(GetDetailedConstraintError(dt));
                    errorMessage.Append(Environment.NewLine);
                    
                    if (dt.Constraints != null && dt.Constraints.Count > 0)
                    {
                        errorMessage.Append(GetConstraintsForTableString(dt));
                        errorMessage.Append(Environment.NewLine);
                    }
                    
                    if (ds.Relations != null && ds.Relations.Count > 0)
                    {
                        errorMessage.Append(GetPossibleErrorInRelationsForTableString(ds, dt));
                        errorMessage.Append(Environment.NewLine);
                    }
                }
            }

            return errorMessage.ToString();
        }

        public static string GetDetailedConstraintError(DataSet ds, IDbDataAdapter adapter)
        {
            // A null adapter returns an empty string before the DataSet is looked at.
            if (adapter == null) return string.Empty;

            ArrayList commands = new ArrayList();
            // Only commands that are set are collected, in the order select, insert, delete,
            // update, so an adapter with only a select command yields a one-element array.
            if (adapter.SelectCommand != null) commands.Add(adapter.SelectCommand);
            if (adapter.InsertCommand != null) commands.Add(adapter.InsertCommand);
            if (adapter.DeleteCommand != null) commands.Add(adapter.DeleteCommand);
            if (adapter.UpdateCommand != null) commands.Add(adapter.UpdateCommand);

            IDbCommand[] cmdArray = new IDbCommand[ commands.Count ];
            for (int i = 0; i < commands.Count; i++)
                cmdArray[ i ] = (IDbCommand) commands[ i ];

            return GetDetailedConstraintError(ds, cmdArray);
        }

        /// <summary>
        /// Returns an empty string when the table has no errors. Otherwise the report has a
        /// heading, the table name (prefixed with its DataSet name when that is not empty) and a
        /// list of the rows that hold errors.
        /// </summary>
        public static string GetDetailedConstraintError(DataTable dt)
        {
            if (dt.HasErrors)
            {
                StringBuilder errorMessage = new StringBuilder();
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append("The following table has an error in it: ");
                errorMessage.Append(Environment.NewLine);

                if (!ReferenceEquals(dt.DataSet, null) && 
                    !ReferenceEquals(dt.DataSet.DataSetName, null) && 
                    !string.IsNullOrEmpty(dt.DataSet.DataSetName))
                {
                    // The DataSet name and a dot are added in front of the table name, so a table
                    // "Orders" in a DataSet "Sales" prints as "Sales.Orders".
                    errorMessage.Append(dt.DataSet.DataSetName);
                    errorMessage.Append(".");
                }

                errorMessage.Append(dt.TableName);
                errorMessage.Append(Environment.NewLine);
                errorMessage.Append(Environment.NewLine);

                bool titleAdded = false;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    if (dr.HasErrors)
                    {
                        if (!titleAdded)
                        {
                            // The heading for the rows is written only once, when the first
                            // erroring row is found, so a table whose errors are not on any row
                            // has no rows heading.
                            errorMessage.Append("The following rows had errors in them: ");
                            errorMessage.Append(Environment.NewLine);
                            titleAdded = true;
                        }

                        errorMessage.Append("Row number ");
                        // The number printed is the zero-based index in Rows, so the third row
                        // prints as "Row number 2".
                        errorMessage.Append(i.ToString());
                        errorMessage.Append(";  ");
                        errorMessage.Append(dr.RowError);
                        errorMessage.Append(Environment.NewLine);
                    }
                }

                return errorMessage.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Lists the name, parent table and child table of each relation in the DataSet that has
        /// the given table on either side. It returns an empty string when no relation involves the
        /// table.
        /// </summary>
        public static string GetPossibleErrorInRelationsForTableString(DataSet ds, DataTable dt)
        {
            StringBuilder errorMessage = new StringBuilder();

            if (ds.Relations != null && ds.Relations.Count > 0)
            {
                bool titleAdded = false;

                for (int i = 0; i < ds.Relations.Count; i++)
                {
                    DataRelation relation = ds.Relations[i];
                    // Tables are compared by reference, so a relation whose parent and child are
                    // the same table is still listed only once.
                    if (relation.ParentTable == dt || relation.ChildTable == dt)
                    {
                        if (!titleAdded)
                        {
                            errorMessage.Append("The following relation(s) between the following tables are potential cause(s) of the error:");
                            errorMessage.Append(Environment.NewLine);
                            titleAdded = true;
                        }

                        errorMessage.Append("Parent table: ");  
                        errorMessage.Append(relation.ParentTable.TableName);
                        errorMessage.Append(";  Child table: ");
                        errorMessage.Append(relation.ChildTable.TableName);
                        errorMessage.Append(Environment.NewLine);
                    
                        errorMessage.Append("Relation Name: ");
                        errorMessage.Append(relation.RelationName);
                        errorMessage.Append(Environment.NewLine);
                    }
                }
            }

            return errorMessage.ToString();
        }
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ConstraintExceptionHelper));
    }
}
