// Stand-in for the WTM server program: hosts the well-known IBroadcaster (and the logging service the
// WTM names in its WtmInfo) on the IpcChannel named in the add-in's RTD.Remoting.Client.dll.config.
// Each line typed on its console, a topic in words and a value, stands for the WTM's own data feed.
using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

using Common.Domain;

using RTD.Remoting.Client;
using RTD.Remoting.WellKnown;

namespace WtmStandIn {
	/// <summary>
	/// Starts the WTM stand-in and feeds it the lines typed on the console until "quit" or the end of input.
	/// </summary>
	public static class Program {
		public static void Main() {
			string configFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RTD.Remoting.Client.dll.config");
			string url = new CustomRemotingConfiguration(configFile).RemoteObjectUrl;
			// ipc://<port name>/<object uri>
			string address = url.Substring("ipc://".Length);
			string portName = address.Substring(0, address.IndexOf('/'));

			Hashtable properties = new Hashtable();
			properties["portName"] = portName;
			properties["name"] = portName;
			BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
			// The add-in sends delegates to subscribe with.
			serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
			ChannelServices.RegisterChannel(new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider), false);

			// The WTM hands out the credentials of the user it runs for; this session's password is made for the run.
			IAuthenticationCredentials credentials = new AuthenticationCredentialsFactory().Create(
				new TrimmedAndUppercasedStringUID(Environment.UserName), new NormalString(Guid.NewGuid().ToString()));
			RemotingServices.Marshal(new LoggingService(), "LoggingService.rem");
			Broadcaster broadcaster = new Broadcaster(new WTMInfo(credentials, "ipc://" + portName + "/LoggingService.rem"));
			RemotingServices.Marshal(broadcaster, address.Substring(portName.Length + 1));
			Console.WriteLine("WTM stand-in listening at {0}; type a topic and a value, or quit", url);

			string line;
			while (!ReferenceEquals(line = Console.ReadLine(), null) && line.Trim() != "quit") {
				if (line.Trim().Length > 0) broadcaster.Feed(line);
			} // end while
		} // end Main()
	} // end class Program
} // end namespace WtmStandIn
