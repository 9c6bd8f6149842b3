/*
 * Ends the whole process with the given exit code through Environment.Exit, for callers written
 * against IApplicationExit.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	public class ConsoleApplicationExit:
		IApplicationExit
	{
		public ConsoleApplicationExit()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ConsoleApplicationExit] called");
		}

		public void Exit(int code)
		{
			Environment.Exit(code);
		}

		private static ILog theLog = new LoggerManager().GetLogger(typeof(ConsoleApplicationExit));
	}
}
