/*
 * Runs application commands on one background worker thread in the order they were queued, with a
 * high-priority queue that is drained before the normal queue and again before each normal
 * command. Callers on other threads append commands to a list under itsCommandsLock and set a
 * manual-reset signal. The worker thread waits on that signal, moves each list into a local
 * snapshot under the same lock, runs the commands outside the lock, and clears the signal once
 * both lists are empty. A second background thread polls every few seconds and logs the last 50
 * commands when one command that is not long-running has run for at least 30 seconds. A call made
 * on the worker thread itself runs its commands at once instead of queuing them.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using Common.Logging;
using Common.Framework;

namespace Common.Domain
{
	//a reusable object
	public class ApplicationCommandExecutor : IApplicationCommandExecutor, IDisposable
	{
		#region fields
		private static ILog theLog = new LoggerManager().GetLogger(typeof(ApplicationCommandExecutor));
		
		/// <summary>
		/// Created lazily by the TimeHelper property. It supplies the start time of the running
		/// command and the elapsed-time check.
		/// </summary>
		private ITimeHelper itsTimeHelper;
		/// <summary>
		/// Normal-priority queue. Callers add to it under itsCommandsLock, and the worker thread
		/// empties it under the same lock.
		/// </summary>
		private IList<IApplicationCommand> itsCommands = new List<IApplicationCommand>();
		private IList<IApplicationCommand> itsHighPriorityCommands = new List<IApplicationCommand>();
		/// <summary>
		/// Guards both queues. UnsignalIfNoCommandsAreReady also holds it, so no command can be
		/// added between its empty check and the reset.
		/// </summary>
		private SynchronizationLockObject itsCommandsLock = new SynchronizationLockObject("itsCommands");
		/// <summary>
		/// Manual reset: it stays set until UnsignalIfNoCommandsAreReady clears it, so the worker
		/// loop keeps passing without blocking while either queue has work.
		/// </summary>
		private IWorkSignal itsCommandsSignal = new ManuallyResetWorkSignal();
		private DateTime itsCurrentlyExecutingCommandTime;
		/// <summary>
		/// Non-null only while ExecuteCommand is running a command. The monitor thread reads it
		/// without a lock.
		/// </summary>
		private IApplicationCommand itsCurrentlyExecutingCommand;
		private Stopwatch itsStopwatch = new Stopwatch();
		/// <summary>
		/// The most recent commands started, at most 50. Logged as a block when a freeze is
		/// detected.
		/// </summary>
		private ExecutedCommands itsExecutedCommands = new ExecutedCommands();
		/// <summary>
		/// Threshold used by HasCurrentlyExecutingCommandTakenTooLong. The comparison is &gt;=, so
		/// exactly 30000 ms counts as too long.
		/// </summary>
		private int itsCurrentlyExecutingCommandTakingTooLongInMilliseconds = 30000;
		private IThreadFactory itsThreadFactory;
		private bool itsIsDisposed;
		/// <summary>
		/// StoreCommands compares the calling thread's name with this to detect calls made from
		/// inside a running command.
		/// </summary>
		private IString itsCommandExecutorThreadName;
		#endregion fields
		
		public ApplicationCommandExecutor()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ApplicationCommandExecutor] called");
			//start Start on a separate independent thread.
			IThread commandsThread = ThreadFactory.Create("ApplicationCommandExecutor", Start);
			// Captured before the thread starts, so StoreCommands can always tell whether it is
			// running on the worker thread.
			itsCommandExecutorThreadName = new NormalString(commandsThread.Name);
			commandsThread.Start();
			//start this here so that we report long-freezes. For instance, if we did not start this up earlier, we would never log any information
			//related to a current application freeze if an application command takes too long to execute when first found in StartWithPreviouslyLoadedRelations.
			ThreadFactory.Create("ApplicationCommandExecutorLogExecutedCommands", StartLogExecutingCommands).Start();
		}
		
		/// <summary>
		/// Queues the commands at normal priority and returns without waiting for them. On the
		/// worker thread they run immediately instead.
		/// </summary>
		public virtual void Execute(params IApplicationCommand[] commands)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Execute] called");
			StoreCommands(itsCommands, commands);
		}
		
		/// <summary>
		/// Like Execute, but the commands run before the next normal-priority command, even in the
		/// middle of a batch.
		/// </summary>
		public virtual void ExecuteHighPriority(params IApplicationCommand[] commands)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteHighPriority] called");
			StoreCommands(itsHighPriorityCommands, commands);
		}
		
		#region methods
		public void Dispose()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// On the worker thread, each command's Execute runs directly and in order. These commands
		/// skip ExecuteCommand, so they are not timed, not added to the history and not hooked to
		/// Frozen. A single catch wraps the loop, so an exception is logged and the remaining
		/// commands are skipped. On other threads the commands are appended under the lock. The
		/// signal is set only if at least one command was added, so an empty array leaves it
		/// unchanged.
		/// </summary>
		protected virtual void StoreCommands(IList<IApplicationCommand> commandStorage, params IApplicationCommand[] commands)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[StoreCommands] called");
			bool commandsReadyForExecution = false; //better design option is to pulse/reset
			
			//IMPORTANT: always execute commands on the same thread that has already been identified by a user as the thread for which to execute commands.
			//This means that we cannot use SynchronizationLock objects to control access in this scenario, or else we would have a deadlock in the single threaded applications.
			//Ex. In PBLive, when the GUI calls FrmMain.PopulateGrids, theLog and itsGrid will become deadlocked while each thread
			//	waits on the other's signal. theLog has the synchronization lock on logging and itsGrid has the lock to completing execution of the grid event.
			if (Thread.CurrentThread.Name == itsCommandExecutorThreadName.Value)
			{
				try
				{
					foreach (IApplicationCommand command in commands)
					{
						if (theLog.IsDebugEnabled) theLog.DebugFormat("[Execute] about to add command: {0}", command);
						command.Execute();
					}
				}
				catch (System.Exception ex)
				{
					theLog.Error(ex, ex);
				}
			}
			else
			{
				using (new SynchronizationLock(itsCommandsLock))
				{
					foreach (IApplicationCommand command in commands)
					{
						if (theLog.IsDebugEnabled) theLog.DebugFormat("[Execute] about to add command: {0}", command);
						commandStorage.Add(command);
						commandsReadyForExecution = true;
					}
				}
				
				// Signalled after the lock is released. The worker takes commands under the same
				// lock, so it will see these commands on its next pass.
				if (commandsReadyForExecution)
					itsCommandsSignal.Signal();
			}
		}
		
		/// <summary>
		/// Bounded history of started commands: when it is full, the oldest entry is dropped first.
		/// Every member takes the collection's own lock.
		/// </summary>
		[Serializable]
		public class ExecutedCommands : CollectionBase, IEnumerable<IApplicationCommand>
		{
			SynchronizationLockObject itsLockObject = new SynchronizationLockObject("ExecutedCommands");
			
			public ExecutedCommands() : base(50) { }
			
			public virtual IApplicationCommand this[int index]
			{
				get
				{
					using (new SynchronizationLock(itsLockObject))
					{
						return (IApplicationCommand)InnerList[index];
					}
				}
			}
			
			/// <summary>
			/// At 50 items, index 0 is removed before appending, so the count never exceeds 50. For
			/// example, the 51st Add drops the first command added.
			/// </summary>
			public virtual void Add(IApplicationCommand value)
			{
				using (new SynchronizationLock(itsLockObject))
				{
					if (Count >= 50)
						RemoveAt(0);
					
					InnerList.Add(value);
				}
			}
			
			/// <summary>
			/// The lock covers only creating the enumerator. Each later Current read takes the lock
			/// again through the indexer, and MoveNext reads Count.
			/// </summary>
			public IEnumerator<IApplicationCommand> GetEnumerator()
			{
				using (new SynchronizationLock(itsLockObject))
				{
					return new ExecutingCommandsEnumerator(this);
				}
			}
			
			/// <summary>
			/// Builds a single warning listing every command held, including the one running when
			/// the freeze was detected, because PreExecuteWork adds a command before it executes.
			/// </summary>
			public virtual void Log()
			{
				using (new SynchronizationLock(itsLockObject))
				{
					theLog.Warn("An application freeze has been detected. We will now log the last 50 commands, including the command that was running at the time of the freeze:" + Environment.NewLine + CollectionHelper.GetStringFromItemsInEnumerable((IEnumerable)this));
				}
			}
			
			IEnumerator IEnumerable.GetEnumerator()
			{
				using (new SynchronizationLock(itsLockObject))
				{
					return GetEnumerator();
				}
			}
			
			/// <summary>
			/// Starts at index -1, so the first MoveNext moves to index 0. It reads items through
			/// the locking indexer.
			/// </summary>
			private class ExecutingCommandsEnumerator : IEnumerator<IApplicationCommand>
			{
				public ExecutingCommandsEnumerator(ExecutedCommands collection)
				{
					itsCollection = collection;
					itsIndex = -1;
				}
				
				public IApplicationCommand Current
				{
					get
					{
						return itsCollection[itsIndex];
					}
				}
				
				public void Dispose()
				{}
				
				public bool MoveNext()
				{
					itsIndex++;
					return itsIndex < itsCollection.Count;
				}
				
				public void Reset()
				{}
				
				object IEnumerator.Current
				{
					get { return Current; }
				}
				
				private int itsIndex;
				private ExecutedCommands itsCollection;
			}
		}
		
		/// <summary>
		/// Poll interval of the monitor thread. With the default, a freeze is noticed within about
		/// 5 s of crossing the threshold.
		/// </summary>
		protected virtual int LogExecutingCommandsSleepTimeMilliseconds
		{
			get
			{
				return 5000;
			}
		}
		
		protected virtual ITimeHelper TimeHelper
		{
			get
			{
				if (object.ReferenceEquals(itsTimeHelper, null))
					itsTimeHelper = new TimeHelper();
				
				return itsTimeHelper;
			}
		}
		
		/// <summary>
		/// Called from the constructor, so an override runs before a subclass's constructor body
		/// has run.
		/// </summary>
		protected virtual IThreadFactory ThreadFactory
		{
			get
			{
				if (object.ReferenceEquals(itsThreadFactory, null))
					itsThreadFactory = new BackgroundThreadFactory();
				
				return itsThreadFactory;
			}
		}

		/// <summary>
		/// Takes a snapshot first and runs the commands outside the lock, so callers can queue more
		/// commands while these run.
		/// </summary>
		protected virtual void ExecuteCommands(IList<IApplicationCommand> commands)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteCommands] called");
			
			foreach (IApplicationCommand command in SafelyGetCommandsFromStorage(commands))
				ExecuteCommand(command);
		}

		/// <summary>
		/// Moves every item into a new list and empties the storage, all under itsCommandsLock.
		/// RemoveAt(i--) keeps i at 0, so each pass takes the first remaining item. For example,
		/// [A,B,C] gives the snapshot [A,B,C] and leaves the storage empty.
		/// </summary>
		protected virtual IList<IApplicationCommand> SafelyGetCommandsFromStorage(IList<IApplicationCommand> commands)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[SafelyGetCommandsFromStorage] called");
			IList<IApplicationCommand> executableCommands = new List<IApplicationCommand>();
			
			using (new SynchronizationLock(itsCommandsLock))
			{
				for (int i = 0; i < commands.Count; i++)
				{
					executableCommands.Add(commands[i]);
					commands.RemoveAt(i--);
				}
			}
			
			return executableCommands;
		}

		/// <summary>
		/// Subscribes OnFrozen, records the command in the history and restarts the stopwatch
		/// before the command runs.
		/// </summary>
		protected virtual void PreExecuteWork(IApplicationCommand command)
		{
			//IMPORTANT: frozen thread event handling should be placed as far to the event/action/command handling start as possible.
			theLog.InfoFormat("[ExecuteCommand] about to execute the following command: {0}", command);
			command.Frozen += OnFrozen;
			
			itsExecutedCommands.Add(command);
			itsStopwatch.Reset();
			itsStopwatch.Start();
		}
		
		/// <summary>
		/// Undoes the subscription from PreExecuteWork and logs the elapsed milliseconds.
		/// </summary>
		protected virtual void PostExecuteWork(IApplicationCommand command)
		{
			// IMPORTANT: frozen thread event handling should be placed as far to the event/action/command handling end as possible.
			command.Frozen -= OnFrozen;
			itsStopwatch.Stop();
			theLog.InfoFormat("[ExecuteCommand] took {0} milliseconds to execute command {1}",  itsStopwatch.ElapsedMilliseconds, command);
		}
		
		/// <summary>
		/// Exceptions from the command are logged and not rethrown, so one failing command does not
		/// stop the worker loop. The finally block clears itsCurrentlyExecutingCommand before
		/// PostExecuteWork, so the monitor stops seeing the command. It runs even if PreExecuteWork
		/// threw.
		/// </summary>
		protected virtual void ExecuteCommand(IApplicationCommand command)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteCommand] called");
			
			try
			{
				PreExecuteWork(command);
				// The start time is stored before the command reference that the monitor thread
				// checks.
				itsCurrentlyExecutingCommandTime = TimeHelper.Now;
				itsCurrentlyExecutingCommand = command;
				command.Execute();
			}
			catch (System.Exception ex)
			{
				theLog.Error(string.Format("An IApplicationCommand experienced an error when its Execute method was called.  The command's high level details are: {0}.  Details of the error follow: ", command), ex);
			}
			finally
			{
				itsCurrentlyExecutingCommand = null;
				PostExecuteWork(command);
			}
		}
		
		/// <summary>
		/// Reads the command's ExecutionTime; if it is still NullDateTime, the duration stays 0.
		/// For example, a start 2500 ms ago is logged as "2,500ms" through the "n0" format. Any
		/// exception while logging is caught, so the command that raised Frozen is not interrupted.
		/// </summary>
		private void OnFrozen(IApplicationCommand applicationCommand, string reason)
		{
			try
			{
				IDateTime commandStartTime = applicationCommand.ExecutionTime;
				double milliseconds = 0;
				
				if (!commandStartTime.Equals(NullDateTime.Instance))
					milliseconds = DateTime.Now.Subtract(commandStartTime.Value).TotalMilliseconds;
				
				string logDescription;
				
				if (applicationCommand.IsLongRunningCommand)
				{
					logDescription = string.Format("the long-running application command, {0}",applicationCommand.Name);
				}
				else
				{
					logDescription = string.Format("the application command, {0}",applicationCommand.Name);
				}
				
				// A zero reading, which includes a command with no start time, uses the message
				// without start time or duration.
				if (NumberComparer.EqualsCheck(milliseconds, 0))
				{
					theLog.WarnFormat("An application freeze has been reported by {0}: The command reported the following: {1}",  logDescription, reason);
				}
				else
				{
					theLog.WarnFormat("An application freeze has been reported {0}. This command started at {1}, and has been running for {2}ms. The command reported the following: {3}", logDescription,
						commandStartTime, milliseconds.ToString("n0"), reason);
				}
			}
			catch (System.Exception ex)
			{
				theLog.ErrorFormat("An error occurred when trying to log the application command OnFrozen (Freeze) event. Error: {0}", ex.Message);
				//Only an exception we'll ignore.
			}
		}

		/// <summary>
		/// The flag is set first, so both loops exit at their next check. Managed resources are
		/// disposed only when isDisposing is true.
		/// </summary>
		protected virtual void Dispose(bool isDisposing)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");
			// Only dispose of Managed resources if Dispose() has been called.  Otherwise, is called by the Finalizer.
			itsIsDisposed = true;
			theLog.InfoFormat("ApplicationCommandExecutor Disposing.");
			
			if (isDisposing)
				DisposeManagedResources();

			DisposeUnmanagedResources();
		}

		protected virtual void DisposeManagedResources()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");
			IList<IDisposable> disposables = new List<IDisposable>();
			disposables.Add(itsCommandsSignal);
			new Disposer().Dispose(disposables);
		}

		protected virtual void DisposeUnmanagedResources()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
		}

		/// <summary>
		/// Each pass waits for the signal, runs the high-priority queue, then drains it again
		/// before every normal command. A high-priority command queued mid-batch therefore runs
		/// before the next normal one. ObjectDisposedException is caught, so it ends only the
		/// current pass and not the thread.
		/// </summary>
		protected virtual void Start()
		{
			if (theLog.IsInfoEnabled) theLog.Info("[Start] called");

			while (!itsIsDisposed)
			{
				//IMPORTANT: we want to wrap this in a try/catch because if an exception occurs (say an attempt to Execute after the object is disposed),
				//	we don't want the thread to die.

				try
				{
					itsCommandsSignal.WaitForSignal();
					ExecuteCommands(itsHighPriorityCommands);

					// Normal commands queued after this snapshot wait for the next pass. The
					// signal is still set, so that pass comes without blocking.
					foreach (IApplicationCommand command in SafelyGetCommandsFromStorage(itsCommands))
					{
						ExecuteCommands(itsHighPriorityCommands);
						ExecuteCommand(command);
					}

					// If commands arrived after the snapshots were taken, the signal stays set and
					// the loop runs again at once.
					UnsignalIfNoCommandsAreReady();
				}
				catch (ObjectDisposedException)
				{
					if (itsIsDisposed)
						theLog.InfoFormat("ApplicationCommandExecutor Thread Aborted as expected during dispose.");
				}
			}
		}
		
		protected virtual void UnsignalIfNoCommandsAreReady()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[UnsignalIfNoCommandsAreReady] called");
			using (new SynchronizationLock(itsCommandsLock))
			{
				if (itsCommands.Count <= 0 && itsHighPriorityCommands.Count <= 0)
					itsCommandsSignal.Unsignal();
			}
		}
		
		/// <summary>
		/// Returns true when currentCommand is a different object from commandAlreadyLogged. The
		/// caller needs true to log, so the command last logged is not logged again.
		/// </summary>
		protected virtual bool HasAlreadyLoggedExecutedCommandsDueToCommandTakingTooLong(IApplicationCommand currentCommand, IApplicationCommand commandAlreadyLogged)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[HasAlreadyLoggedExecutedCommandsDueToCommandTakingTooLong] called");
			return !object.ReferenceEquals(commandAlreadyLogged, currentCommand);
		}
		
		/// <summary>
		/// Logs the history only when all of these hold: a command is running, it is not
		/// long-running, it differs from the command last logged, the previous poll saw the same
		/// command, and at least 30000 ms have passed. For example, a command started at 0 s is
		/// logged on the first poll after 30 s, and on no later poll.
		/// </summary>
		protected virtual void StartLogExecutingCommands()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[StartLogExecutingCommands] called");
			IApplicationCommand previouslyExecutingCommand = null;
			IApplicationCommand previousCommandAlreadyLogged = null;

			while(!itsIsDisposed)
			{
				IApplicationCommand currentlyExecutingCommand = itsCurrentlyExecutingCommand; //to cover a possible null condition during the if statement below.

				if (!object.ReferenceEquals(currentlyExecutingCommand, null) &&
				    !currentlyExecutingCommand.IsLongRunningCommand &&
				    HasAlreadyLoggedExecutedCommandsDueToCommandTakingTooLong(currentlyExecutingCommand, previousCommandAlreadyLogged) &&
				    object.ReferenceEquals(currentlyExecutingCommand, previouslyExecutingCommand) &&
				    HasCurrentlyExecutingCommandTakenTooLong())
				{
					//set before LogExecutedCommands so that LogExecutedCommands can use this information to log.
					previousCommandAlreadyLogged = currentlyExecutingCommand;
					LogExecutedCommands();
				}

				// Remembered so the next poll can require the same command on two consecutive
				// polls.
				previouslyExecutingCommand = currentlyExecutingCommand;
				Thread.Sleep(LogExecutingCommandsSleepTimeMilliseconds);
			}
		}
		
		protected virtual bool HasCurrentlyExecutingCommandTakenTooLong()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[HasCommandTakenTooLong] called");
			return TimeHelper.CalculateMillisecondsPassed( itsCurrentlyExecutingCommandTime, TimeHelper.Now) >= itsCurrentlyExecutingCommandTakingTooLongInMilliseconds;
		}
		
		protected virtual void LogExecutedCommands()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[LogExecutedCommands] called");
			itsExecutedCommands.Log();
		}
		#endregion methods
	}
}
