/*
 * Represents a program at a file path, by default this executable. Start launches it as a new
 * process, and Exit ends the current Windows Forms application. Start goes through the virtual
 * StartProcess, so subclasses such as CompensatingApplication can change or guard the launch.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Common.Framework
{
	[Serializable]
	public class NormalApplication : IApplication
	{
		public NormalApplication() : this(Application.ExecutablePath)
		{
		}
		
		public NormalApplication(String path)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NormalApplication] called");
			itsPath = path;
		}
		
		public virtual void Exit()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Exit] called");
			if (theLog.IsInfoEnabled) theLog.Info("[Exit] Application exiting...");
			
			// Application.Exit closes the forms and ends the message loops, then returns instead
			// of stopping the process at once.
			Application.Exit();
		}
		
		public virtual IProcess Start(params String[] arguments)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Start] called");
			
			return StartProcess(arguments);
		}
		
		protected virtual String Path { get { return itsPath; } }

		protected virtual IProcess StartProcess(String[] arguments)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[StartProcess] called");
			
			// Arguments are joined with single spaces and are not quoted, so an argument
			// containing a space reaches the program as several arguments.
			var process = Process.Start(Path, String.Join(" ", arguments));
			return new NormalProcess(process);
		}
		
		String itsPath;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(NormalApplication));
	}
}
