// Stand-in for Excel: creates the add-in's RTDProxyServer as Excel would, calls ServerStart with its own
// IRTDUpdateEvent and takes typed commands for the cells: connect an id with topic words, disconnect an
// id, quit. It prints what ConnectData and Heartbeat return, and the values RefreshData gives.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

using RTD.Remoting.Client;

namespace ExcelStandIn {
	/// <summary>
	/// Runs one Excel session against the add-in.
	/// </summary>
	public static class Program {
		public static int Main(string[] args) {
			// Excel gives the add-in its own .config; under Mono that takes a domain whose configuration is that file.
			if (AppDomain.CurrentDomain.IsDefaultAppDomain()) {
				AppDomainSetup setup = new AppDomainSetup();
				setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
				setup.ConfigurationFile = Path.Combine(setup.ApplicationBase, "RTD.Remoting.Client.dll.config");
				int exitCode = AppDomain.CreateDomain("Excel session", null, setup).ExecuteAssembly(Assembly.GetExecutingAssembly().Location, args);
				// The add-in's remoting and logging threads would keep the process alive.
				Environment.Exit(exitCode);
			} // end if

			RTDProxyServer server = new RTDProxyServer();
			Console.WriteLine("ServerStart: {0}", server.ServerStart(new UpdateEvent(server)));
			Console.WriteLine("Heartbeat: {0}", server.Heartbeat());
			Console.WriteLine("Commands: connect <id> <topic words>, disconnect <id>, quit");

			string line;
			while (!ReferenceEquals(line = Console.ReadLine(), null) && line.Trim() != "quit") {
				string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				try {
					if (words.Length > 2 && words[0] == "connect") {
						Array topic = words.Skip(2).ToArray();
						bool getNewValues = true;
						Console.WriteLine("ConnectData {0}: {1}", words[1], server.ConnectData(int.Parse(words[1]), ref topic, ref getNewValues));
					} else if (words.Length == 2 && words[0] == "disconnect") {
						server.DisconnectData(int.Parse(words[1]));
						Console.WriteLine("DisconnectData {0}", words[1]);
					} else if (words.Length > 0) {
						Console.WriteLine("Commands: connect <id> <topic words>, disconnect <id>, quit");
					} // end if
				} catch (Exception ex) {
					// Excel shows an error value in the cell.
					Console.WriteLine("{0}: {1}", ex.GetType().Name, ex.Message);
				} // end try .. catch
			} // end while
			server.ServerTerminate();
			return 0;
		} // end Main()
	} // end class Program
} // end namespace ExcelStandIn
