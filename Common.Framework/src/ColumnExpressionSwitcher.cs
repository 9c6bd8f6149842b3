/*
 * Temporarily removes the Expression from every column of every table in the wrapped data set,
 * then puts the saved expressions back. DisableExpressions creates one ColumnExpressionSwitch per
 * column, and each one blanks its column's expression as it is built. EnableExpressions restores
 * every recorded expression and empties the list, so the two calls must alternate.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Common.Framework
{
	public class ColumnExpressionSwitcher
	{
		public ColumnExpressionSwitcher(IDataSet ds)
		{
			itsDataSet = ds;
		}

		public virtual void DisableExpressions()
		{
			// A non-empty list means expressions are already off. If the data set has no columns,
			// the list stays empty, so repeated calls do not throw.
			if (itsList.Count > 0) throw new InvalidOperationException("After calling DisableExpressions, you cannot call DisableExpressions on the ColumnExpressionSwitcher instance until you have called the EnableExpressions method.");
			
			itsList.Clear();
			
			foreach (DataTable table in itsDataSet.DataSet.Tables)
			{
				foreach (DataColumn column in table.Columns)
					itsList.Add(new ColumnExpressionSwitch(column));
			}
		}

		public virtual void EnableExpressions()
		{
			foreach (var columnExpressionSwitcher in itsList)
				columnExpressionSwitcher.RevertToExpression();

			itsList.Clear();
		}

		public class ColumnExpressionSwitch
		{
			public ColumnExpressionSwitch(DataColumn column)
			{
				itsColumn = column;

				itsExpression = itsColumn.Expression;
				// Columns without an expression are still recorded but are never written to, here
				// or on revert.
				if (!string.IsNullOrEmpty(itsExpression)) itsColumn.Expression = string.Empty;
			}

			public virtual void RevertToExpression()
			{
				if (!string.IsNullOrEmpty(itsExpression)) itsColumn.Expression = itsExpression;
			}

			DataColumn itsColumn;
			String itsExpression;
		}

		readonly IList<ColumnExpressionSwitch> itsList = new List<ColumnExpressionSwitch>();
		readonly IDataSet itsDataSet;
	}
}
