/*
 * Checks how broadcast timing statistics are kept, and how RTDServer holds broadcast values until
 * Excel asks for them. Values enter through NullBroadcasterManager.BroadcastMessage. Excel is told
 * through UpdateNotify, and RefreshData then returns a two-row array of topic IDs and values. Each
 * server test calls ServerStart before connecting topics.
 */
using System;

using Microsoft.Office.Interop.Excel;

using RTD.Remoting.Client;
using RTD.Remoting.WellKnown;

using Xunit;

namespace Tests.Rtd {
	/// <summary>
	/// Broadcast statistics, batches of values and the update-complete message, as the add-in takes them in.
	/// </summary>
	public class BroadcastBookkeepingTests {
		[Fact]
		public void StatisticsKeepTheLastAndTheRunningAverageOfEachKind() {
			RTDBrodcastStatisticsManager manager = new RTDBrodcastStatisticsManager();
			manager.SetLastFuturesBroadcastTime(10);
			manager.SetLastFuturesBroadcastTime(20);
			// Futures times of 10, 20 and 60 give a last of 60 and an average of (10+20+60)/3 =
			// 30; the single delta time of 5 is both last and average.
			manager.SetLastFuturesBroadcastTime(60);
			manager.SetLastDeltaBroadcastTime(5);

			IRTDBroadcastStatistics statistics = manager.RtdBrodcastStatistics();
			// This value is set after the statistics were taken, so the asserts expect the
			// returned object not to pick up 1000.
			manager.SetLastFuturesBroadcastTime(1000);

			Assert.Equal(60, statistics.LastFuturesBroadcastTime);
			Assert.Equal(30, statistics.AverageFuturesBroadcastTime);
			Assert.Equal(5, statistics.AverageDeltaBroadcastTime);
			Assert.Equal("Last/Average RTD Broadcast Times. Delta: 5/5, Straddles: 0/0, Option Risk 0/0, Futures: 60/30, All 0/0.", statistics.ToString());
		}

		[Fact]
		public void BatchReachesTheCellsOnceTheUpdateCompleteMessageArrives() {
			NullBroadcasterManager broadcaster = new NullBroadcasterManager(new NullWTMInfo(), null);
			RTDServer server = new RTDServer(broadcaster);
			Excel excel = new Excel();
			server.ServerStart(excel);
			string[] price = { "OUT", "Fut", "CL", "Z15", "Price" };
			string[] delta = { "OUT", "Fut", "CL", "Z15", "Delta" };
			Connect(server, 1, price);
			Connect(server, 2, delta);

			CompositeMessage batch = new CompositeMessage(false);
			batch.Add(new SimpleMessage(new RTDOutboundTopic(1, price) { Value = 75.25 }, true));
			batch.Add(new SimpleMessage(new RTDOutboundTopic(2, delta) { Value = 0.5 }));
			broadcaster.BroadcastMessage(batch);
			// Broadcasting the batch alone does not notify Excel.
			Assert.Equal(0, excel.Notified);

			// The message built from RTDUpdateCompleteTopic is what triggers the single
			// UpdateNotify.
			broadcaster.BroadcastMessage(RTDRequestBuilderFactory.Create().BuildRequest(new RTDUpdateCompleteTopic()).CreateRtdDataMessage(null));
			Assert.Equal(1, excel.Notified);

			int count = 0;
			object[,] data = (object[,]) server.RefreshData(ref count);
			Assert.Equal(2, count);
			// Row 0 holds topic IDs and row 1 their values; the column order is not fixed, so each
			// value is read from the column of its ID.
			Assert.Equal(75.25, data[1, Array.IndexOf(new[] { data[0, 0], data[0, 1] }, 1)]);
			Assert.Equal(0.5, data[1, Array.IndexOf(new[] { data[0, 0], data[0, 1] }, 2)]);
		}

		[Fact]
		public void TwoValuesBeforeARefreshGiveTheTopicOnce() {
			NullBroadcasterManager broadcaster = new NullBroadcasterManager(new NullWTMInfo(), null);
			RTDServer server = new RTDServer(broadcaster);
			server.ServerStart(new Excel());
			string[] price = { "OUT", "Fut", "CL", "Z15", "Price" };
			Connect(server, 1, price);

			broadcaster.BroadcastMessage(new SimpleMessage(new RTDOutboundTopic(1, price) { Value = 75.25 }, true));
			broadcaster.BroadcastMessage(new SimpleMessage(new RTDOutboundTopic(1, price) { Value = 75.5 }, true));

			int count = 0;
			object[,] data = (object[,]) server.RefreshData(ref count);
			// Both values land on topic 1, so it appears once, and the later value, 75.5, replaces
			// 75.25.
			Assert.Equal(1, count);
			Assert.Equal(75.5, data[1, 0]);
		}

		[Fact]
		public void CellsWhoseTopicsShareANameDisconnectOneByOne() {
			RTDServer server = new RTDServer(new NullBroadcasterManager(new NullWTMInfo(), null));
			server.ServerStart(new Excel());
			Connect(server, 1, new[] { "OUT", "Fut", "CL", "Z15", "Price" });
			// This topic differs from topic 1 only by a leading space in the contract root; with
			// no asserts, the test passes if neither disconnect throws.
			Connect(server, 2, new[] { "OUT", "Fut", " CL", "Z15", "Price" });
			server.DisconnectData(2);
			server.DisconnectData(1);
		}

		private static void Connect(RTDServer server, int topicID, string[] strings) {
			Array topic = strings;
			// ConnectData takes both arguments by ref, so they need local variables.
			bool getNewValues = true;
			server.ConnectData(topicID, ref topic, ref getNewValues);
		}

		/// <summary>
		/// Excel's side of the callback: counts the notifications.
		/// </summary>
		private class Excel : IRTDUpdateEvent {
			public int Notified;

			public void UpdateNotify() {
				Notified++;
			}
		}
	}
}
