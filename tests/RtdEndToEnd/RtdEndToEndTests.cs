namespace Tests.RtdEndToEnd
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;
  using System.IO;
  using System.Linq;
  using System.Threading;
  using Microsoft.Office.Interop.Excel;
  using RTD.Remoting.Client;
  using Xunit;

  /// <summary>
  /// Excel's side, run in a domain whose configuration is the add-in's .config, as Excel runs it.
  /// </summary>
  public class ExcelSession : MarshalByRefObject, IRTDUpdateEvent
  {
    private readonly RTDProxyServer itsServer = new RTDProxyServer();
    private readonly Dictionary<int, object> itsValues = new Dictionary<int, object>();

    public int Start() { return itsServer.ServerStart(this); }

    public int Heartbeat() { return itsServer.Heartbeat(); }

    public void Disconnect(int topicId) { itsServer.DisconnectData(topicId); }

    public void Terminate() { itsServer.ServerTerminate(); }

    public bool ServerIsConnected { get { return itsServer.Server is RTDServer; } }

    public bool ServerIsGone { get { return ReferenceEquals(itsServer.Server, null); } }

    public object Connect(int topicId, params string[] words)
    {
      Array topic = words;
      bool getNewValues = true;
      return itsServer.ConnectData(topicId, ref topic, ref getNewValues);
    }

    public void UpdateNotify()
    {
      int count = 0;
      Array values = itsServer.RefreshData(ref count);
      lock (itsValues)
        for (int i = 0; i < count; i++) itsValues[(int)values.GetValue(0, i)] = values.GetValue(1, i);
    }

    /// <summary>The value RefreshData gave for the topic, once it came.</summary>
    public object WaitForValue(int topicId)
    {
      for (int i = 0; i < 200; i++, Thread.Sleep(50))
        lock (itsValues)
          if (itsValues.ContainsKey(topicId)) return itsValues[topicId];
      return null;
    }
  }

  /// <summary>
  /// The WTM stand-in as a program of its own, and a domain for the add-in.
  /// </summary>
  public class WtmFixture : IDisposable
  {
    private readonly Process itsWtm;
    private readonly List<string> itsLines = new List<string>();
    private readonly AppDomain itsDomain;

    public WtmFixture()
    {
      string directory = AppDomain.CurrentDomain.BaseDirectory;
      itsWtm = new Process { StartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(directory, "WtmStandIn.exe") + "\"")
        { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = directory } };
      itsWtm.OutputDataReceived += (sender, e) => { lock (itsLines) itsLines.Add(e.Data); };
      itsWtm.Start();
      itsWtm.BeginOutputReadLine();
      WaitForLine("WTM stand-in listening");

      AppDomainSetup setup = new AppDomainSetup { ApplicationBase = directory, ConfigurationFile = Path.Combine(directory, "RTD.Remoting.Client.dll.config") };
      itsDomain = AppDomain.CreateDomain("Excel", null, setup);
    }

    public ExcelSession StartSession()
    {
      ExcelSession session = (ExcelSession)itsDomain.CreateInstanceAndUnwrap(typeof(ExcelSession).Assembly.FullName, typeof(ExcelSession).FullName);
      Assert.Equal(1, session.Start());
      return session;
    }

    /// <summary>A line of the WTM's data feed.</summary>
    public void Feed(string line)
    {
      itsWtm.StandardInput.WriteLine(line);
    }

    public string WaitForLine(string text)
    {
      for (int i = 0; i < 600; i++, Thread.Sleep(50))
        lock (itsLines)
        {
          string line = itsLines.FirstOrDefault(l => l != null && l.Contains(text));
          if (line != null) return line;
        }
      throw new TimeoutException("the WTM stand-in did not print: " + text);
    }

    public void Dispose()
    {
      itsWtm.StandardInput.WriteLine("quit");
      if (!itsWtm.WaitForExit(5000)) itsWtm.Kill();
    }
  }

  public class RtdEndToEndTests : IClassFixture<WtmFixture>
  {
    private readonly WtmFixture itsWtm;

    public RtdEndToEndTests(WtmFixture wtm)
    {
      itsWtm = wtm;
    }

    /// <summary>The add-in reads its .config, reaches the WTM over IPC and answers ServerStart and Heartbeat with 1.</summary>
    [Fact]
    public void StartConnectsToTheWtmAndAnswersHeartbeat()
    {
      ExcelSession excel = itsWtm.StartSession();

      Assert.True(excel.ServerIsConnected);
      Assert.Equal(1, excel.Heartbeat());
    }

    /// <summary>An OUT topic subscribes; a value the WTM sends comes back through RefreshData.</summary>
    [Fact]
    public void ServerValueReachesTheOutTopic()
    {
      ExcelSession excel = itsWtm.StartSession();

      Assert.Null(excel.Connect(21, "OUT", "Fut", "NG", "F16", "Price"));
      itsWtm.WaitForLine("Subscribed 21 OUT|Fut|NG|F16|Price");
      itsWtm.Feed("OUT Fut NG F16 Price 2.35");

      Assert.Equal(2.35m, excel.WaitForValue(21));
    }

    /// <summary>An IN topic is sent to the WTM, answers with the time, and its value reaches the matching OUT topic.</summary>
    [Fact]
    public void InboundPriceIsPublishedToTheOutTopic()
    {
      ExcelSession excel = itsWtm.StartSession();
      excel.Connect(31, "OUT", "Fut", "CL", "Z15", "Price");

      object sent = excel.Connect(32, "IN", "Fut", "cl", "Z15", "Price", "75.25");

      Assert.IsType<DateTime>(sent);
      Assert.Equal(75.25m, excel.WaitForValue(31));
    }

    /// <summary>DisconnectData unsubscribes; ServerTerminate disposes the server and unsubscribes the rest.</summary>
    [Fact]
    public void DisconnectAndTerminateUnsubscribe()
    {
      ExcelSession excel = itsWtm.StartSession();
      excel.Connect(41, "OUT", "Fut", "ES", "H16", "Delta");
      excel.Connect(42, "OUT", "Fut", "ES", "H16", "Price");

      excel.Disconnect(41);
      itsWtm.WaitForLine("Unsubscribed 41 OUT|Fut|ES|H16|Delta");
      excel.Terminate();

      itsWtm.WaitForLine("Unsubscribed 42 OUT|Fut|ES|H16|Price");
      Assert.True(excel.ServerIsGone);
    }

    /// <summary>An error logged in the add-in reaches the logging service named in WtmInfo.</summary>
    [Fact]
    public void AddInErrorReachesTheLoggingService()
    {
      ExcelSession excel = itsWtm.StartSession();

      Assert.ThrowsAny<Exception>(() => excel.Connect(61, "SIDEWAYS", "Fut", "CL", "Z15", "Price"));

      string entry = itsWtm.WaitForLine("SIDEWAYS");
      Assert.Contains("ERROR", entry);
      Assert.Contains("Log from " + Environment.UserName.ToUpper(), entry);
    }
  }
}
