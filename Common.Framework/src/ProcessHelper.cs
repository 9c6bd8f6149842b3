/*
 * Finds, kills or logs processes that share a name. The string overloads call
 * Process.GetProcessesByName directly. The Process overloads go through
 * WorkWithSameNamedProcesses. That method gets the other processes with the same name, leaving out
 * the given one by Id, and applies a WorkWithProcess delegate to each. Each Process object
 * obtained along that path is disposed once, whether or not the work throws.
 * KillSameNamedProcesses(string) kills every match, including the calling process if its name
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Common.Logging;
using System.Linq;


namespace Common.Framework
{
   public class ProcessHelper : IProcessHelper
   {
      private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (ProcessHelper));

      #region WorkWithSameNamedProcesses Stuff

      /// <summary>
      /// The action applied to each same-named process, such as KillProcess or a logging lambda.
      /// </summary>
      protected delegate void WorkWithProcess(Process process);

      #endregion

      #region KillSameNamedProcesses overloads

      public virtual void KillSameNamedProcesses(string name)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[KillSameNamedProcesses] called");
         Process[] processesWithSameName = Process.GetProcessesByName(name);
         if (theLog.IsInfoEnabled) theLog.InfoFormat("[KillSameNamedProcesses] {0} processes named {1}", processesWithSameName.Length, name);

         try
         {
            foreach (Process process in processesWithSameName)
               KillProcess(process);
         }
         finally
         {
            new Disposer().Dispose(processesWithSameName.ToList());
         }
      }

      public virtual void KillSameNamedProcesses(Process process)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[KillSameNamedProcesses] called");
         WorkWithSameNamedProcesses(process, KillProcess);
      }

      public virtual void LogSameNamedProcesses(Process process)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[LogSameNamedProcesses] called");
         // Logs the name and Id of each other process without changing it.
         WorkWithSameNamedProcesses(process, p => theLog.InfoFormat("Another process with name of '{0}' is running.  ID of process is {1}", p.ProcessName, p.Id));
      }

      public virtual bool ProcessIsRunning(string processName)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[ProcessIsRunning] called");
         // True when at least one local process has this name.
         return Process.GetProcessesByName(processName).Length > 0;
      }

      public virtual void ThrowIfProcessIsNotRunning(string processName, string errorMessage)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[ThrowIfProcessIsNotRunning] called");
         if (!ProcessIsRunning(processName))
         {
            throw new ProcessNotFoundException(errorMessage);
         }
      }
      #endregion

      #region Helpers

      protected virtual IList<Process>  GetProcessesWithSameName(Process process)
      {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetProcessesWithSameName] called");
            Process[] processesWithSameName = Process.GetProcessesByName(process.ProcessName);

            // With one match or none, the list is empty and no Ids are compared. Those objects are
            // disposed here because no caller receives them.
            if (processesWithSameName.Length <= 1)
            {
                foreach (Process processWithSameName in processesWithSameName)
                    processWithSameName.Dispose();
                return new List<Process>(0);
            }

            //need to copy this array over, because we need to be calling Dispose for the objects we're looping over
            //on the next call (that'll be from WorkWithSameNamedProcesses) you can't call Dispose multiple times for the same object.
            IList<Process> result = new List<Process>(processesWithSameName.Length - 1);
            foreach (Process processWithSameName in processesWithSameName)
            {
                // Processes are told apart by Id. The given process's own entry is disposed
                // instead of returned.
                if (!process.Id.Equals(processWithSameName.Id)) 
                    result.Add(processWithSameName);
                else
                    processWithSameName.Dispose();
            }

            return result;
      }

      protected virtual void KillProcess(Process process)
      {
         if (theLog.IsInfoEnabled) theLog.InfoFormat("[KillProcess] Name: {0}; ID: {1}", process.ProcessName, process.Id);
         // Kill throws if the process has already exited or cannot be ended, and that exception
         // goes to the caller.
         process.Kill();
      }

      protected virtual void WorkWithSameNamedProcesses(Process process, WorkWithProcess work)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[WorkWithSameNamedProcesses] called");
         IList<Process> processesWithSameName = GetProcessesWithSameName(process);
         // Counts how many items at the front of the list are already disposed. For example, with
         // 3 processes where the work throws on the second, the count is 1 and the finally block
         // disposes items 1 and 2.
         int disposedCount = 0;
         try
         {
            foreach (Process processWithSameName in processesWithSameName)
            {
               work(processWithSameName);
               processWithSameName.Dispose();
               disposedCount++;
            }
         }
         finally
         {
            for (int i = disposedCount; i < processesWithSameName.Count; i++)
               processesWithSameName[i].Dispose();
         }
      }

      #endregion
   }
}
