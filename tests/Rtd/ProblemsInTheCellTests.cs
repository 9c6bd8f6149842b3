/*
 * Checks the values a cell receives when something goes wrong: a WTM that can't be reached, and
 * topics the request builder rejects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;

using RTD.Remoting.Client;
using RTD.Remoting.WellKnown;

using Xunit;

namespace Tests.Rtd {
	/// <summary>
	/// What a cell shows when the WTM can't be reached, and the markers the request builder gives bad topics.
	/// </summary>
	public class ProblemsInTheCellTests {
		[Fact]
		public void UnreachableWtmGivesEveryCellTheFailure() {
			RTDProxyServer proxy = new RTDProxyServer(new NullBroadcasterManager(new NullWTMInfo(), new RemotingException("Connection refused")));
			try {
				Array strings = new[] { "OUT", "Fut", "CL", "Z15", "Price" };
				bool getNewValues = false;

				// The exception's message follows the #FAILED: prefix, getNewValues is switched to
				// true, and Heartbeat still answers 1.
				Assert.Equal("#FAILED: Connection refused", proxy.ConnectData(1, ref strings, ref getNewValues));
				Assert.True(getNewValues);
				Assert.Equal(1, proxy.Heartbeat());
			} finally {
				// ServerTerminate runs even when an assert fails.
				proxy.ServerTerminate();
			}
		}

		[Theory]
		[InlineData("#INVALID_FIELDCOUNT", "OUT Straddles CL Z15 Straddle")]
		[InlineData("#INVALID_CONTRACT", "OUT OptionParameters CL XYZ Pivot")]
		[InlineData("#INVALID_STRIKE", "OUT OptionValue CL Z15 abc Volatility")]
		[InlineData("#INVALID_DATAFIELD", "OUT Fut CL Z15 Bid")]
		[InlineData("#INVALID_TOPIC", "OUT Options CL Z15 Price")]
		[InlineData("#INVALID_INBOUND_VALUE", "IN Fut CL Z15 Price abc")]
		[InlineData("#INVALID", "OUT PositionGrouping CL GroupName")]
		public void BadTopicIsAnsweredWithItsMarkerOnTheSameTopic(string marker, string words) {
			Array strings = words.Split(' ');
			// The words are split on single spaces; the first word decides the direction, and 7 is
			// the topic ID.
			RTDTopicBase topic = RTDTopicFactory.CreateTopic(RTDTopicBase.GetDirection(strings), 7, strings);

			IRTDMessage reply = RTDRequestBuilderFactory.Create().BuildRequest(topic).CreateRtdDataMessage(null);

			IDictionary<string, object> cells = new Dictionary<string, object>();
			// Update calls back with each cell name and value, collected here so the marker can be
			// looked up under the topic's own name.
			reply.Update((name, value) => cells[name] = value);
			Assert.Equal(marker, cells[topic.Name]);
		}
	}
}
