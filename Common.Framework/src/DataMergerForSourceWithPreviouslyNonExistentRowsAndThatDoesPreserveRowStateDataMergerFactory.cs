/*
 * Implements IDataMergerFactory by choosing a merger class from the shape of its input. Merging
 * tables into a data set builds a
 * DataTableMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState. Merging one
 * data set into another builds a DataSetMergerThatRemovesAllRowsFromMergedIntoDataSetBeforeMerge.
 */
#region usings

using Common.Logging;

#endregion

namespace Common.Framework
{
	public class DataMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowStateDataMergerFactory 
		: IDataMergerFactory
	{
		#region Class Data

		private static ILog theLog =
			new LoggerManager().GetLogger(typeof (
				DataMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowStateDataMergerFactory));

		#endregion

		#region Constructors

		public DataMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowStateDataMergerFactory()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DataTableMergerThatRemovesAllRowsFromMergedIntoDataTableBeforeMergeDataMergerFactory] called");
		}

		#endregion

		#region Others

		/// <summary>
		/// The params array accepts any number of tables, including none. Here the target comes
		/// first, whereas the data set overload takes the source first.
		/// </summary>
		public IDataMerger Create(IDataSet mergeTo, params IDataTable[] mergeFrom)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Create(IDataTable mergeFrom, IDataSet mergeTo)] called");

			return new DataTableMergerForSourceWithPreviouslyNonExistentRowsAndThatDoesPreserveRowState(mergeTo, mergeFrom);
		}

		public IDataMerger Create(IDataSet mergeFrom, IDataSet mergeTo)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Create(IDataSet mergeFrom, IDataSet mergeTo)] called");

			return new DataSetMergerThatRemovesAllRowsFromMergedIntoDataSetBeforeMerge(mergeFrom, mergeTo);
		}

		#endregion
	}
}
