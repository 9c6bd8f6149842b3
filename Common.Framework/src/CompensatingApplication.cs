/*
 * Starts an external program the way NormalApplication does. If the start throws, it logs the
 * error, raises the compensation delegate with the program path and returns a new NormalProcess
 * instead of rethrowing.
 */
using System;

namespace Common.Framework
{
	[Serializable]
	public class CompensatingApplication : NormalApplication
	{
		public CompensatingApplication(String path, GenericDelegate<String> compensation) : base(path)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CompensatingApplication] called");
			
			itsCompensation = compensation;
		}
		
		public override IProcess Start(params String[] arguments)
		{
			try
			{
				return base.Start(arguments);
			}
			catch (Exception e)
			{
				theLog.Error(e.Message, e);
				
				// The caller gets a process object in both cases, so a failed start cannot be
				// detected from an exception.
				return Compensate();
			}
		}

		protected virtual GenericDelegate<String> Compensation { get { return itsCompensation; } }
		
		protected virtual IProcess Compensate()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Compensate] called");
			
			DelegateHelper.SafeRaise(Compensation, Path);
			// Unlike a successful start, this process is built with no underlying Process.
			return new NormalProcess();
		}
		
		GenericDelegate<String> itsCompensation;

		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(CompensatingApplication));
	}
}
