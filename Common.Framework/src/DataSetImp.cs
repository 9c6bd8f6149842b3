/*
 * Wraps a DataSet behind IDataSet so callers can bulk-load, clear and merge it through an object
 * reference. The constructor rejects null, and every operation reaches the data through the
 * virtual DataSet property. BeginLoadData and EndLoadData act on every table in turn. EndLoadData
 * logs a failure on one table and then moves on to the next table. The IDataSet merge overloads
 * time the work only when debug logging is on. They hand the source to the typed overload or to
 * DataSet.Merge.
 */
using System;
using System.Data;
using System.Diagnostics;
using Common.Logging;
using Common.Framework;

namespace Common.Framework
{
   /// <summary>
   /// A class to enable us to call Merge on the DataSet contained in this class without having to deal with ref issues for the DataSet data type
   /// </summary>
   [Serializable]
   public class DataSetImp : IDataSet
   {
      /// <summary>
      /// One logger is shared by every instance, and it is left out of the state that makes up the
      /// wrapped data.
      /// </summary>
      private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (DataSetImp));
      /// <summary>
      /// Set once in the constructor and never null afterwards.
      /// </summary>
      private DataSet itsDataSet;

      #region Constructors and Destructors

      public DataSetImp(DataSet dataSet)
      {
         if (ReferenceEquals(dataSet, null))
            throw new ArgumentNullException("dataSet");

         itsDataSet = dataSet;
      }

      #endregion

      #region Properties

      /// <summary>
      /// Virtual so a subclass can supply a different DataSet; every member reads the data through
      /// this property rather than the field.
      /// </summary>
      public virtual DataSet DataSet
      {
         get { return itsDataSet; }
      }

      #endregion

      #region IDataSet Members

      public virtual void AcceptChanges()
      {
         DataSet.AcceptChanges();
      }

      public virtual void BeginLoadData()
      {
         // Puts each table into load mode, which suspends notifications, index maintenance and
         // constraints until EndLoadData is called.
         foreach (DataTable table in DataSet.Tables)
            table.BeginLoadData();
      }

      public virtual void Clear()
      {
          DataSet.Clear();
      }

      public virtual void EndLoadData()
      {
         foreach (DataTable table in DataSet.Tables)
         {
            try
            {
               // EndLoadData turns constraints back on and can throw, for example a
               // ConstraintException. Catching per table lets the remaining tables still leave
               // load mode.
               table.EndLoadData();
            }
            catch (Exception e)
            {
               theLog.ErrorFormat("[EndLoadData] Error in data table {0}. Details: {1}", table.TableName, e);
            }
         }
      }

      /// <summary>
      /// Merges our underlying DataSet with the dataset in the incoming DataSetImp's dataset
      /// </summary>
      /// <param name="sourceToMergeFrom"></param>
      public virtual void Merge(IDataSet sourceToMergeFrom)
      {
         // Created only when debug logging is on, so normal runs pay no timing cost.
         Stopwatch stopwatch = null;

         if (theLog.IsDebugEnabled)
         {
            theLog.DebugFormat("[Merge] called and passed following type of DataSet: {0}", sourceToMergeFrom.DataSet.GetType());
            stopwatch = new Stopwatch();
            stopwatch.Start();
         }

         // The cast expression has the static type DataSetImp, so this calls the DataSetImp
         // overload below rather than recursing into this method.
         Merge(sourceToMergeFrom as DataSetImp);

         // The null check covers debug logging being switched on between the start and the end of
         // the call.
         if (theLog.IsDebugEnabled && !ReferenceEquals(stopwatch, null))
            theLog.DebugFormat("[Merge] took {0} ms", stopwatch.ElapsedMilliseconds);
      }

      public virtual void Merge(IDataTable sourceToMergeFrom)
      {
         Stopwatch stopwatch = null;

         if (theLog.IsDebugEnabled)
         {
            theLog.DebugFormat("[Merge] called and passed following type of DataTable: {0}", sourceToMergeFrom.DataTable.GetType());
            stopwatch = new Stopwatch();
            stopwatch.Start();
         }

         // Merges a single table into the wrapped DataSet through the table exposed by IDataTable.
         DataSet.Merge(sourceToMergeFrom.DataTable);

         if (theLog.IsDebugEnabled && !ReferenceEquals(stopwatch, null))
            theLog.DebugFormat("[Merge] took {0} ms", stopwatch.ElapsedMilliseconds);
      }

      #endregion

      public virtual void Merge(DataSetImp sourceToMergeFrom)
      {
         // Merges the source's whole DataSet into the wrapped one.
         DataSet.Merge(sourceToMergeFrom.DataSet);
      }

      public void RemoveRelations()
      {
         // Removes every relation between the tables; the tables and their rows stay.
         DataSet.Relations.Clear();
      }
   }
}
