/*
 * Runs an action over every element of a sequence, either one by one or through Parallel.ForEach,
 * and times the whole run. It accumulates statistics per action in a thread-safe dictionary keyed
 * by the action's method name. Execute looks up or creates that entry, records elapsed time and
 * item count in it, and returns a new TaskInformation built from the stored one rather than the
 * stored instance.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Logging;

#endregion

#region interfaces

namespace Common.Framework
{
	#endregion

	#region classes

	[Serializable]
	public class TaskManager
	{
		#region Class Data

		private static ILog theLog = new LoggerManager().GetLogger(typeof (TaskManager));

		#endregion

		#region Private Data

		private readonly ThreadSafeDictionary<string, TaskInformation> 
			itsTaskInformation = new ThreadSafeDictionary<string, TaskInformation>();

		#endregion

		#region Constructors

		#endregion

		#region Properties

		#endregion

		#region Others

		public virtual TaskInformation Execute<T>(Action<T> task, IEnumerable<T> source, bool isParallel = false)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Execute] called");

			// A null source runs and records nothing and returns the stored entry itself, creating
			// it if absent, not a new instance.
			if (ReferenceEquals(source, null))
				return GetTaskInformation(task);

			long elapsedTime = 
				DelegateHelper.ExecuteAndTime(() => ExecuteTask(task, source, isParallel));

			TaskInformation taskInformation = GetTaskInformation(task);

			// Count() walks source a second time, after the task has run.
			taskInformation.Record(elapsedTime, source.Count());

			return new TaskInformation(taskInformation);
		}

		protected virtual void ExecuteTask<T>(Action<T> task, IEnumerable<T> source, bool isParallel)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteTask] called");

			// In parallel mode the call order is not fixed and task may run on several threads at
			// once.
			if (isParallel)
				Parallel.ForEach(source, task);
			else
				source.Do(task);
		}

		protected virtual TaskInformation GetTaskInformation<T>(Action<T> task)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GetTaskInformation] called");

			// Actions are keyed by method name only, so different actions whose methods share a
			// name accumulate into one entry.
			string key = task.Method.Name;
			return CollectionHelper.GetValueAndSetIfNotYetExisting<string, TaskInformation>(
				key, itsTaskInformation, () => new TaskInformation(key));
		}

		#endregion
	}
}

#endregion
