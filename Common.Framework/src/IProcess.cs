/*
 * The members of System.Diagnostics.Process that NormalProcess forwards, so that code which starts
 * or watches a process can be handed another implementation.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace Common.Framework
{
	/// <summary>
	/// A process; see <see cref="Process"/> for each member. Dispose releases it.
	/// </summary>
	public interface IProcess : IDisposable
	{
		Int32 BasePriority { get; }
		bool EnableRaisingEvents { get; set; }
		Int32 ExitCode { get; }
		DateTime ExitTime { get; }
		/// <summary>
		/// Native process handle, held in IntPtr so its size follows the platform.
		/// </summary>
		IntPtr Handle { get; }
		Int32 HandleCount { get; }
		bool HasExited { get; }
		Int32 Id { get; }
		String MachineName { get; }
		ProcessModule MainModule { get; }
		IntPtr MainWindowHandle { get; }
		String MainWindowTitle { get; }
		/// <summary>
		/// The working-set bounds are sizes in bytes, held in IntPtr.
		/// </summary>
		IntPtr MaxWorkingSet { get; set; }
		IntPtr MinWorkingSet { get; set; }
		ProcessModuleCollection Modules { get; }
		Int64 NonpagedSystemMemorySize { get; }
		Int64 PagedMemorySize { get; }
		Int64 PagedSystemMemorySize { get; }
		Int64 PeakPagedMemorySize { get; }
		Int64 PeakVirtualMemorySize { get; }
		Int64 PeakWorkingSet { get; }
		bool PriorityBoostEnabled { get; set; }
		ProcessPriorityClass PriorityClass { get; set; }
		Int64 PrivateMemorySize { get; }
		TimeSpan PrivilegedProcessorTime { get; }
		String ProcessName { get; }
		IntPtr ProcessorAffinity { get; set; }
		Boolean Responding { get; }
		Int32 SessionId { get; }
		/// <summary>
		/// The three standard streams can be used only when StartInfo redirected them before Start;
		/// otherwise reading them throws InvalidOperationException.
		/// </summary>
		StreamReader StandardError { get; }
		StreamWriter StandardInput { get; }
		StreamReader StandardOutput { get; }
		/// <summary>
		/// Must be set before Start, which launches the process with these settings.
		/// </summary>
		ProcessStartInfo StartInfo { get; set; }
		DateTime StartTime { get; }
		ISynchronizeInvoke SynchronizingObject { get; set; }
		ProcessThreadCollection Threads { get; }
		TimeSpan TotalProcessorTime { get; }
		TimeSpan UserProcessorTime { get; }
		Int64 VirtualMemorySize { get; }
		Int64 WorkingSet { get; }
		/// <summary>
		/// Asynchronous reads raise ErrorDataReceived and OutputDataReceived once per line and must
		/// begin after Start.
		/// </summary>
		void BeginErrorReadLine();
		void BeginOutputReadLine();
		void CancelErrorRead();
		void CancelOutputRead();
		void Close();
		Boolean CloseMainWindow();
		void Kill();
		void Refresh();
		/// <summary>
		/// Returns whether a new process resource was started; it is false when an existing one was
		/// reused.
		/// </summary>
		Boolean Start();
		/// <summary>
		/// Returns false when the process has not exited within the given milliseconds.
		/// </summary>
		Boolean WaitForExit(Int32 milliseconds);
		void WaitForExit();
		Boolean WaitForInputIdle(Int32 milliseconds);
		Boolean WaitForInputIdle();
		event GenericDelegate<Object, DataReceivedEventArgs> ErrorDataReceived;
		/// <summary>
		/// Raised only when EnableRaisingEvents is true.
		/// </summary>
		event GenericDelegate<Object, EventArgs> Exited;
		event GenericDelegate<Object, DataReceivedEventArgs> OutputDataReceived;
	}
}
