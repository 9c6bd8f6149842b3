using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using Common.Framework;
using Common.Logging;
using Logging.Remote;

using Microsoft.Office.Interop.Excel;

using RTD.Remoting.WellKnown;

using Trace = System.Diagnostics.Trace;
using ConfigurationSettings = System.Configuration.ConfigurationSettings;

namespace RTD.Remoting.Client {
	/// <summary>
	/// Nested RTDServer that interfaces with Excel but delegates
	/// responsibility to a local <code>RTDServer</code> instead of
	/// trying to do the work itself
	/// </summary>
	[ProgId("EVNORO.RTDServer")]
	[ComVisible(true)]
	[Guid("77198875-8144-4ef8-AF66-E32D6A28A0AB")]
	public class RTDProxyServer : ICustomRTDServer {
		/// <summary>
		/// Static so it is ready before any instance runs, since the static constructor both
		/// configures logging and then assigns it.
		/// </summary>
		private static readonly ILog theLog;
		private static readonly string theConfigFilePath;

		/// <summary>
		/// Static and shared by every proxy instance in the process. Each constructor replaces it,
		/// and Dispose on any instance disposes and clears it for all.
		/// </summary>
		private static ICustomRTDServer theServer;

		private RemoteAppender itsRemoteAppender;

		/// <summary>
		/// The order matters here. The config path and the assembly resolver must be set before
		/// log4net reads its configuration, or it would read the host's config instead of this
		/// add-in's.
		/// </summary>
		static RTDProxyServer() {
			theConfigFilePath = Assembly.GetExecutingAssembly().GetName().CodeBase + ".config";
			AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", theConfigFilePath);
			// Dependencies sit beside this DLL rather than beside the host executable, so normal
			// probing would not find them.
			AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;

			// Reset the private cache fields of ConfigurationSettings so the APP_CONFIG_FILE set
			// above is picked up. If a field is not found, the reset is skipped and the earlier
			// configuration stays in effect.
			FieldInfo initField = typeof(ConfigurationSettings).GetField("_configurationInitialized", BindingFlags.NonPublic | BindingFlags.Static);
			FieldInfo sysConf = typeof(ConfigurationSettings).GetField("_configSystem",BindingFlags.NonPublic | BindingFlags.Static);

			if (initField != null && sysConf != null) {
				initField.SetValue(null, false);
				sysConf.SetValue(null, null);
			} // end if ()

			LoggerManager manager = new LoggerManager();
			// Configure() reads the log4net section from the application configuration, which is
			// now the add-in's own .config file.
			log4net.Config.XmlConfigurator.Configure();
			theLog = manager.GetLogger(typeof(RTDProxyServer));
		} // end RTDProxyServer()

		/// <summary>
		/// Starts as a null object so the catch in the default constructor has a value to pass even
		/// if SetupRTDServer never ran.
		/// </summary>
		private IWTMInfo itsWtmInfo = new NullWTMInfo();

		/// <summary>
		/// Default constructor for this object.  This will establish
		/// communication with the local <code>RTDServer</code> by using
		/// <code>RemotingBroadcasterManager</code> (which communicates via
		/// .Net Remoting)
		/// </summary>
		public RTDProxyServer() {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer] called");

			// If the remoting broadcaster cannot be built, a NullBroadcasterManager carrying the
			// failure is used. SetupRTDServer then turns that into a NullRTDServer, so Excel still
			// gets a server object.
			try {
				RemotingBroadcasterManager broadcaster = new RemotingBroadcasterManager(theConfigFilePath);

				SetupRTDServer(broadcaster);
			} catch (Exception ex) {
				theLog.Error("[RTDProxyServer] failed ", ex);
				SetupRTDServer(new NullBroadcasterManager(itsWtmInfo, ex));
			} // end try .. catch
		} // end RTDProxyServer()

		/// <summary>
		/// This constructor should only be called via Unit Testing
		/// </summary>
		/// <param name="broadcaster"></param>
		/// <exception cref="ArgumentNullException">If <code>broadcaster</code> is null</exception>
		public RTDProxyServer(IBroadcasterManager broadcaster) {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer] called");

			if (ReferenceEquals(broadcaster, null)) throw new ArgumentNullException("broadcaster");

			SetupRTDServer(broadcaster);
		} // end RTDProxyServer()

		#region ICustomRTDServer Members

		/// <summary>
		/// Gets the broadcaster manager used by the inner server
		/// </summary>
		public virtual IBroadcasterManager Broadcaster {
			get {
				if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.RemotingBroadcasterManager] getter called");
				
				return Server.Broadcaster;
			} // end get ()
		} // end Broadcaster()
		
		/// <summary>
		/// Gets the inner <code>RTDService</code> that is doing the actual work on the server
		/// </summary>
		public ICustomRTDServer Server {
			get {
				if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.Server] called");
				return theServer;
			} // end Service()
		} // end Service
		
		/// <summary>
		/// The function Microsoft Excel calls when notifying an add-in that it
		/// needs to track values for a particular topic.
		/// </summary>
		/// <param name="topicID"></param>
		/// <param name="stringOfTopics"></param>
		/// <param name="getNewValues">On return, Return true when new values are available to be updated for the topics, otherwise false</param>
		/// <returns>An array of initial topic values.</returns>
		public virtual object ConnectData(int topicID, ref Array stringOfTopics, ref bool getNewValues) {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.ConnectData] called");

			// Returning a string instead of throwing makes the failure appear as the cell's value.
			if (ReferenceEquals(Server, null)) return "#FAILED: RTDServer was never intitialized";

			try {
				return Server.ConnectData(topicID, ref stringOfTopics, ref getNewValues);
			} catch (Exception ex) {
				theLog.Error("[RTDProxyServer.ConnectData] ", ex);
				throw;
			} // end try .. catch
		} // end ConnectData()
		
		/// <summary>
		/// The function Microsoft Excel calls when notifying an add-in that it
		/// no longer needs to track values for a particular topic.
		/// </summary>
		/// <param name="topicID"></param>
		public virtual void DisconnectData(int topicID) {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.DisconnectData] called");
			try {
				Server.DisconnectData(topicID);
			} catch (Exception ex) {
				theLog.Error("[RTDProxyServer.DisconnectData] ", ex);
				throw;
			} // end try .. catch
		} // end DisconnectData()
		
		/// <summary>
		/// The function Microsoft Excel will call to determine the continue
		/// activity of the RTDProxyServer
		/// </summary>
		/// <returns></returns>
		/// <remarks>This usually just forwards to the local RTDServer Service</remarks>
		public virtual int Heartbeat() {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.Heartbeat] called");
			try {
				return Server.Heartbeat();
			} catch (Exception ex) {
				theLog.Error("[RTDProxyServer.Heartbeat] failed", ex);
				throw;
			} // end try .. catch
		} // end Heartbeat()
		
		/// <summary>
		/// The function Microsoft Excel calls when it is ready to request
		/// updated values for topics.
		/// </summary>
		/// <param name="topicCount">On return, the number of topics that have updated values, otherwise 0.</param>
		/// <returns></returns>
		public virtual Array RefreshData(ref int topicCount) {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.RefreshData] called");
			try {
				return Server.RefreshData(ref topicCount);
			} catch (Exception ex) {
				theLog.Error("[RTDProxyServer.RefreshData] failed", ex);
				throw;
			} // end try .. catch
		} // end RefreshData()
		
		/// <summary>
		/// The function Microsoft Excel calls when an RTD server
		/// is first connected to a worksheet. This routine serves as the
		/// notification of this event and gives this object a chance
		/// to setup any initializations required
		/// </summary>
		/// <remarks>This usually just forwards to the local RTDServer Service</remarks>
		/// <param name="callbackObject"></param>
		/// <returns></returns>
		public virtual int ServerStart(IRTDUpdateEvent callbackObject) {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.ServerStart] called");
			// Checked before forwarding so a null callback throws even when the inner server would
			// accept it.
			if (ReferenceEquals(callbackObject,null)) throw new ArgumentNullException("CallbackObject");
			try {
				return Server.ServerStart(callbackObject);
			} catch (Exception ex) {
				theLog.Error("[RTDProxyServer.ServerStart] failed",ex); 
				throw;
			} // end try .. catch
		} // end ServerStart()

		/// <summary>
		/// The function Microsoft Excel calls to notify this object
		/// that it has stopped requesting values from this add-in.
		/// It gives this object a chance to cleanup any resources held.
		/// </summary>
		public virtual void ServerTerminate() {
			if (theLog.IsTraceEnabled) theLog.Trace("[RTDProxyServer.ServerTerminate] called");
			// Terminating disposes the shared inner server, which affects any other proxy
			// instances in the process.
			Dispose();
		} // end ServerTerminate()

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, 
		/// or resetting unmanaged resources.
		/// </summary>
		protected virtual void Dispose(bool isDisposing) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");
			if (!ReferenceEquals(theServer, null)) {
				theServer.Dispose();
				theServer = null;
			} // end if ()

			// Flush first so buffered log events are sent before the appender is disposed.
			if (!ReferenceEquals(itsRemoteAppender, null)) {
				itsRemoteAppender.Flush();
				itsRemoteAppender.Dispose();
				itsRemoteAppender = null;
			} // end if ()
		} //	end Dispose()

		/// <summary>
		/// Pefroms application-defined tasks associated with freeing, releasing, 
		/// or resetting unmanaged resources.
		/// </summary>
		public void Dispose() {
			if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");
			Dispose(true);
			GC.SuppressFinalize(this);
		} //	end Dispose()
		#endregion

		/// <summary>
		/// Protected method allowing derived classes a way to initialize the server wih a different <code>IBroadcasterManager</code>
		/// </summary>
		/// <param name="broadcaster">Derived classes can return a different broadcaster when setting up the server</param>
		protected void SetupRTDServer(IBroadcasterManager broadcaster) {
			if (theLog.IsTraceEnabled) theLog.Trace("[SetupRTDServer] called");

			if (ReferenceEquals(broadcaster,null)) throw new ArgumentNullException("broadcaster");
			try {
				// Taken before anything that can throw, so the catch can build a NullRTDServer
				// with the broadcaster's info.
				itsWtmInfo = broadcaster.WtmInfo;
				// The remote appender is set up even for a NullBroadcasterManager, so the failure
				// can still be logged remotely.
				InitializeRemoteAppender(broadcaster);

				// Rethrows the stored construction failure so it follows the same NullRTDServer
				// fallback path as any other setup failure.
				if (broadcaster is NullBroadcasterManager) throw ((NullBroadcasterManager) broadcaster).ExceptionSeen;

				theServer = new RTDServer(broadcaster);
			} catch (Exception ex) {
				theLog.Error("[SetupRTDServer] failed", ex);
				theServer = new NullRTDServer(itsWtmInfo, ex);
			} // end try .. catch
		} // end SetupRTDServer()

		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
			Trace.WriteLine("[CurrentDomain_AssemblyResolve] called");

			string codeBase = Assembly.GetExecutingAssembly().GetName().CodeBase;
			string module = Assembly.GetExecutingAssembly().ManifestModule.Name;

			string path = new Uri(codeBase.Substring(0, codeBase.Length - module.Length)).LocalPath;

			// Only the simple name is taken from args.Name, so a full display name such as
			// "X, Version=..." still maps to the file name beside this DLL.
			string assemblyName = new AssemblyName(args.Name).Name;
			string assemblyFile = path + assemblyName + ".dll";

			if (!File.Exists(assemblyFile)) assemblyFile = path + assemblyName + ".exe";
			if (!File.Exists(assemblyFile)) return (null);
			Trace.WriteLine("[CurrentDomain_AssemblyResolve] -- Loading assembly for: '" + args.Name + "' from '" + assemblyFile + "'");
			return Assembly.LoadFrom(assemblyFile);
		} // end CurrentDomain_AssemblyResolve()

		private void InitializeRemoteAppender(IBroadcasterManager broadcaster) {
			if ( theLog.IsTraceEnabled) theLog.Trace("[InitializeRemoteAppender] called");
			if (ReferenceEquals(broadcaster, null)) throw new ArgumentNullException("broadcaster");
			try {
				itsRemoteAppender = new RemoteAppender();
				// Without an address the appender gets no service instance, but its other
				// properties are still set.
				if (!String.IsNullOrWhiteSpace(broadcaster.WtmInfo.SRSLocation))
					itsRemoteAppender.SetServiceInstance((ILoggingService) Activator.GetObject(typeof(ILoggingService), broadcaster.WtmInfo.SRSLocation));
				itsRemoteAppender.UserName = broadcaster.WtmInfo.Credentials.UserName.ToString();
				itsRemoteAppender.Password = broadcaster.WtmInfo.Credentials.Password.Value;

				itsRemoteAppender.ApplicationSourceClass = Assembly.GetExecutingAssembly().GetName().Name;
				itsRemoteAppender.ApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			} catch (Exception ex) {
				theLog.Error("[InitializeRemoteAppender] failed", ex);
			} // end try .. catch
		} // end InitializeRemoteAppender()

	} // end class RTDProxyServer
} // end namespace RTD.Remoting.Client
