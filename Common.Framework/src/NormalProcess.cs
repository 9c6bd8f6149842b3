using System; 
using System.Diagnostics; 
using System.ComponentModel; 
using System.IO;
using Common.Logging;
namespace Common.Framework 
{ 
	/// <summary> 
	/// This class wraps a Process with default behavior. 
	/// </summary> 
	/// <remarks>
	/// <example>Example code: 
	/// <code> 
	/// 
	/// IProcess process = new NormalProcess(); 
	/// process.ErrorDataReceived += OnErrorDataReceived; 
	/// 
	/// Dispose then... it is your responsibility to call Dispose. 
	/// </code> 
	/// </example> 
	/// </remarks>
	public class NormalProcess : Component, IProcess  
	{ 
 
		/// <summary>
		/// One logger is shared by every instance and is created once, when the type is first used.
		/// </summary>
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(NormalProcess));
		/// <summary>
		/// Every public member forwards to this instance through the Process property, so a derived
		/// class can override that property to redirect all of them.
		/// </summary>
		private Process itsProcess; 
		/// <summary>
		/// Releases the wrapped process when managed resources are disposed.
		/// </summary>
		private Disposer itsDisposer = new Disposer();
 
		#region Public Constructor 
 
		/// <summary> 
		/// Create a new instance of <see cref="NormalProcess"/>
		/// </summary> 
		public NormalProcess() : this(new Process()) 
		{
		} 
 
		/// <summary> 
		/// Create a new instance of <see cref="NormalProcess"/> with the underlying 
		/// <see cref="Process"/>.
		/// </summary> 
		/// <param name="process">The underlying process.</param> 
		public NormalProcess(Process process)  
		{ 
			// Initialize is virtual and runs inside the constructor, so an override runs before
			// the derived class's own constructor body has set its fields.
			if (theLog.IsTraceEnabled) theLog.Trace("[NormalProcess] called");
			// The wrapped process's events are hooked here, so handlers added to this object's
			// events see every event from the moment it is built.
			Initialize(process); 
		} 
 
		#endregion // public constructor 
		#region Public Properties 
 
		/// <summary> 
		/// For information, <see cref="Process.BasePriority"/>.
		/// </summary> 
		public virtual Int32 BasePriority 
		{ 
			// Like most members below, this throws whatever the wrapped Process throws, for
			// example when it has not been started or has already exited.
			get { return Process.BasePriority; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.EnableRaisingEvents"/>.
		/// </summary> 
		public virtual bool EnableRaisingEvents 
		{ 
			get { return Process.EnableRaisingEvents; } 
			set { Process.EnableRaisingEvents = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.ExitCode"/>.
		/// </summary> 
		public virtual Int32 ExitCode 
		{ 
			get { return Process.ExitCode; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.ExitTime"/>.
		/// </summary> 
		public virtual DateTime ExitTime 
		{ 
			get { return Process.ExitTime; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Handle"/>.
		/// </summary> 
		public virtual IntPtr Handle 
		{ 
			get { return Process.Handle; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.HandleCount"/>.
		/// </summary> 
		public virtual Int32 HandleCount 
		{ 
			get { return Process.HandleCount; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.HasExited"/>.
		/// </summary> 
		public virtual bool HasExited 
		{ 
			get { return Process.HasExited; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Id"/>.
		/// </summary> 
		public virtual Int32 Id 
		{ 
			get { return Process.Id; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.MachineName"/>.
		/// </summary> 
		public virtual String MachineName 
		{ 
			get { return Process.MachineName; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.MainModule"/>.
		/// </summary> 
		public virtual ProcessModule MainModule 
		{ 
			get { return Process.MainModule; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.MainWindowHandle"/>.
		/// </summary> 
		public virtual IntPtr MainWindowHandle 
		{ 
			get { return Process.MainWindowHandle; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.MainWindowTitle"/>.
		/// </summary> 
		public virtual String MainWindowTitle 
		{ 
			get { return Process.MainWindowTitle; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.MaxWorkingSet"/>.
		/// </summary> 
		public virtual IntPtr MaxWorkingSet 
		{ 
			get { return Process.MaxWorkingSet; } 
			set { Process.MaxWorkingSet = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.MinWorkingSet"/>.
		/// </summary> 
		public virtual IntPtr MinWorkingSet 
		{ 
			get { return Process.MinWorkingSet; } 
			set { Process.MinWorkingSet = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Modules"/>.
		/// </summary> 
		public virtual ProcessModuleCollection Modules 
		{ 
			get { return Process.Modules; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.NonpagedSystemMemorySize64"/>.
		/// </summary> 
		public virtual Int64 NonpagedSystemMemorySize 
		{ 
			get { return Process.NonpagedSystemMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PagedMemorySize"/>.
		/// </summary> 
		public virtual Int64 PagedMemorySize 
		{ 
			get { return Process.PagedMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PagedSystemMemorySize64"/>.
		/// </summary> 
		public virtual Int64 PagedSystemMemorySize 
		{ 
			get { return Process.PagedSystemMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PeakPagedMemorySize64"/>.
		/// </summary> 
		public virtual Int64 PeakPagedMemorySize 
		{ 
			get { return Process.PeakPagedMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PeakVirtualMemorySize64"/>.
		/// </summary> 
		public virtual Int64 PeakVirtualMemorySize 
		{ 
			get { return Process.PeakVirtualMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PeakWorkingSet64"/>.
		/// </summary> 
		public virtual Int64 PeakWorkingSet 
		{ 
			get { return Process.PeakWorkingSet64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PriorityBoostEnabled"/>.
		/// </summary> 
		public virtual bool PriorityBoostEnabled 
		{ 
			get { return Process.PriorityBoostEnabled; } 
			set { Process.PriorityBoostEnabled = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PriorityClass"/>.
		/// </summary> 
		public virtual ProcessPriorityClass PriorityClass 
		{ 
			get { return Process.PriorityClass; } 
			set { Process.PriorityClass = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PrivateMemorySize64"/>.
		/// </summary> 
		public virtual Int64 PrivateMemorySize 
		{ 
			get { return Process.PrivateMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.PrivilegedProcessorTime"/>.
		/// </summary> 
		public virtual TimeSpan PrivilegedProcessorTime 
		{ 
			get { return Process.PrivilegedProcessorTime; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.ProcessName"/>.
		/// </summary> 
		public virtual String ProcessName 
		{ 
			get { return Process.ProcessName; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.ProcessorAffinity"/>.
		/// </summary> 
		public virtual IntPtr ProcessorAffinity 
		{ 
			get { return Process.ProcessorAffinity; } 
			set { Process.ProcessorAffinity = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Responding"/>.
		/// </summary> 
		public virtual Boolean Responding 
		{ 
			get { return Process.Responding; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.SessionId"/>.
		/// </summary> 
		public virtual Int32 SessionId 
		{ 
			get { return Process.SessionId; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.StandardError"/>.
		/// </summary> 
		public virtual StreamReader StandardError 
		{ 
			// This only holds a stream when StartInfo asked for redirection before Start was
			// called.
			get { return Process.StandardError; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.StandardInput"/>.
		/// </summary> 
		public virtual StreamWriter StandardInput 
		{ 
			get { return Process.StandardInput; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.StandardOutput"/>.
		/// </summary> 
		public virtual StreamReader StandardOutput 
		{ 
			get { return Process.StandardOutput; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.StartInfo"/>.
		/// </summary> 
		public virtual ProcessStartInfo StartInfo 
		{ 
			get { return Process.StartInfo; } 
			set { Process.StartInfo = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.StartTime"/>.
		/// </summary> 
		public virtual DateTime StartTime 
		{ 
			get { return Process.StartTime; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.SynchronizingObject"/>.
		/// </summary> 
		public virtual ISynchronizeInvoke SynchronizingObject 
		{ 
			get { return Process.SynchronizingObject; } 
			set { Process.SynchronizingObject = value; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Threads"/>.
		/// </summary> 
		public virtual ProcessThreadCollection Threads 
		{ 
			get { return Process.Threads; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.TotalProcessorTime"/>.
		/// </summary> 
		public virtual TimeSpan TotalProcessorTime 
		{ 
			get { return Process.TotalProcessorTime; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.UserProcessorTime"/>.
		/// </summary> 
		public virtual TimeSpan UserProcessorTime 
		{ 
			get { return Process.UserProcessorTime; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.VirtualMemorySize64"/>.
		/// </summary> 
		public virtual Int64 VirtualMemorySize 
		{ 
			get { return Process.VirtualMemorySize64; } 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.WorkingSet64"/>.
		/// </summary> 
		public virtual Int64 WorkingSet 
		{ 
			get { return Process.WorkingSet64; } 
		} 
 
		#endregion // public properties
 
		#region Public Methods 
 
		/// <summary> 
		/// For information, <see cref="Process.BeginErrorReadLine"/>.
		/// </summary> 
		public virtual void BeginErrorReadLine() 
		{ 
			// Asynchronous reads raise ErrorDataReceived, which is relayed through
			// OnErrorDataReceived.
			Process.BeginErrorReadLine(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.BeginOutputReadLine"/>.
		/// </summary> 
		public virtual void BeginOutputReadLine() 
		{ 
			Process.BeginOutputReadLine(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.CancelErrorRead"/>.
		/// </summary> 
		public virtual void CancelErrorRead() 
		{ 
			Process.CancelErrorRead(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.CancelOutputRead"/>.
		/// </summary> 
		public virtual void CancelOutputRead() 
		{ 
			Process.CancelOutputRead(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Close"/>.
		/// </summary> 
		public virtual void Close() 
		{ 
			// Close frees the wrapped process's resources but does not dispose this component.
			Process.Close(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.CloseMainWindow"/>.
		/// </summary> 
		public virtual Boolean CloseMainWindow() 
		{ 
			return Process.CloseMainWindow(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Kill"/>.
		/// </summary> 
		public virtual void Kill() 
		{ 
			Process.Kill(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Refresh"/>.
		/// </summary> 
		public virtual void Refresh() 
		{ 
			Process.Refresh(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.Start"/>.
		/// </summary> 
		public virtual Boolean Start() 
		{ 
			// This returns false when no new process resource was started.
			return Process.Start(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.WaitForExit(int)"/>.
		/// </summary> 
		public virtual Boolean WaitForExit(Int32 milliseconds) 
		{ 
			// A false result means the timeout ran out before the process exited.
			return Process.WaitForExit(milliseconds); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.WaitForExit()"/>.
		/// </summary> 
		public virtual void WaitForExit() 
		{ 
			Process.WaitForExit(); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.WaitForInputIdle(int)"/>.
		/// </summary> 
		public virtual Boolean WaitForInputIdle(Int32 milliseconds) 
		{ 
			return Process.WaitForInputIdle(milliseconds); 
		} 
 
		/// <summary> 
		/// For information, <see cref="Process.WaitForInputIdle()"/>.
		/// </summary> 
		public virtual Boolean WaitForInputIdle() 
		{ 
			return Process.WaitForInputIdle(); 
		} 
 
		#endregion // public methods 
		#region Events 
 
		/// <summary> 
		/// For information, <see cref="Process.ErrorDataReceived"/>
		/// </summary> 
		public event GenericDelegate<Object, DataReceivedEventArgs> ErrorDataReceived;
 
		/// <summary> 
		/// For information, <see cref="Process.Exited"/>.
		/// </summary> 
		public event GenericDelegate<Object, EventArgs> Exited;
 
		/// <summary> 
		/// For information, <see cref="Process.OutputDataReceived"/>.
		/// </summary> 
		public event GenericDelegate<Object, DataReceivedEventArgs> OutputDataReceived;

		#endregion // events
		#region Protected Members 
 
		/// <summary>
		/// For information, <see cref="System.Diagnostics.Process"/>.
		/// </summary> 
		protected virtual Process Process
		{
			// Derived classes may return a different process here, and every forwarding member
			// then follows that override.
			get { return itsProcess; }
		}
 
		/// <summary>
		/// For information, <see cref="Component.Dispose(bool)"/>.
		/// </summary> 
		protected override void Dispose(bool isDisposing) 
		{ 
			// Managed resources are released only on an explicit Dispose, not during finalization.
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");
 
			// SafeRaise wraps each step, so a failure in the managed step should not stop the
			// unmanaged step or the base dispose.
			if (isDisposing) { DelegateHelper.SafeRaise(DisposeManagedResources); } 
 
			DelegateHelper.SafeRaise(DisposeUnmanagedResources); 
 
			// The base call comes last so that the Component's own cleanup runs after this class
			// has released the process.
			base.Dispose(isDisposing);
		} 
 
		/// <summary>
		/// Disposes managed resources.
		/// </summary>
		protected virtual void DisposeManagedResources() 
		{ 
			// The wrapped process is disposed even when a caller handed it in through the
			// constructor.
			itsDisposer.Dispose(itsProcess); 
		} 
 
		/// <summary>
		/// Disposes umanaged resources.
		/// </summary>
		protected virtual void DisposeUnmanagedResources() 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[DisposeUnmanagedResources] called");
		} 
 
		/// <summary>
		/// For this derrived class to initialize itself.
		/// </summary>
		/// <param name="process">The Process to intialize with.</param>
		protected virtual void Initialize(Process process) 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Initialize] called");
			// This is also the place to swap in a different process, but the old process's
			// handlers are not removed here.
			itsProcess = process;
 
			// Each handler relays its event to this object's own event, keeping the original
			// sender, which is the raw Process and not this wrapper.
			itsProcess.ErrorDataReceived += OnErrorDataReceived; 
			itsProcess.Exited += OnExited; 
			itsProcess.OutputDataReceived += OnOutputDataReceived;
		} 
 
		/// <summary>
		/// For derived classes to become notified of ErrorDataReceived events
		/// </summary>
		protected virtual void OnErrorDataReceived(Object sender, DataReceivedEventArgs e) 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[OnErrorDataReceived] called");
			// Raise passes on the event arguments unchanged, so a null Data value still marks the
			// end of the stream.
			DelegateHelper.Raise(ErrorDataReceived, sender, e);
		} 
 
		/// <summary>
		/// For derived classes to become notified of Exited events
		/// </summary>
		protected virtual void OnExited(Object sender, EventArgs e) 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[OnExited] called");
			// Process fires Exited only when EnableRaisingEvents is true.
			DelegateHelper.Raise(Exited, sender, e);
		} 
 
		/// <summary>
		/// For derived classes to become notified of OutputDataReceived
		/// </summary>
		protected virtual void OnOutputDataReceived(Object sender, DataReceivedEventArgs e) 
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[OnOutputDataReceived] called");
			DelegateHelper.Raise(OutputDataReceived, sender, e);
		} 
 
		#endregion // protected members
	}
}
