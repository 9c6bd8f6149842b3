// Stand-in for the WTM's well-known IBroadcaster. It answers only from what it is given: each topic is
// checked with the project's RTDRequestBuilderFactory.Create(); an invalid one is answered with its
// marker, a valid IN value or a value typed on the console (the WTM's data feed) is kept and pushed to
// the subscribers of the OUT topics that the builder reads the same fields from.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using RTD.Remoting.WellKnown;

namespace WtmStandIn {
	/// <summary>
	/// Keeps subscribers and the last value per topic, and answers through the subscribers' delegates.
	/// </summary>
	public class Broadcaster : MarshalByRefObject, IBroadcaster {
		private readonly IWTMInfo itsWtmInfo;
		private readonly List<Subscription> itsSubscriptions = new List<Subscription>();
		private readonly Dictionary<string, object> itsValues = new Dictionary<string, object>();
		private readonly object itsLock = new object();

		public Broadcaster(IWTMInfo wtmInfo) {
			itsWtmInfo = wtmInfo;
		} // end Broadcaster()

		/// <summary>
		/// Nobody listens to the broadcaster itself; subscribers pass their delegates to Subscribe.
		/// </summary>
		public event MessageArrivedHandler MessageArrived;

		/// <summary>
		/// The credentials and the logging service address handed to each add-in.
		/// </summary>
		public IWTMInfo WtmInfo {
			get { return itsWtmInfo; }
		} // end WtmInfo

		/// <summary>
		/// Subscriptions must outlive idle leases.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		} // end InitializeLifetimeService()

		/// <summary>
		/// Takes the IN topics an add-in sends: a valid one's value goes to the matching OUT topics.
		/// </summary>
		public void BroadcastMessage(IRTDMessage msg) {
			foreach (RTDTopicBase topic in msg.TopicsInMessage.Where(t => t.Direction == RTDTopicFactory.Direction.IN)) {
				IRTDRequest request = RTDRequestBuilderFactory.Create().BuildRequest(topic);
				if (request.IsValidRTDRequest())
					Publish(request, Value(topic.Name.Split(RTDTopicBase.TopicDelimiterAsChar).Last()));
				else
					Console.WriteLine("Received {0}: {1}", topic.Name, Marker(request));
			} // end foreach
		} // end BroadcastMessage()

		/// <summary>
		/// Keeps the subscriber; answers an invalid topic with its marker and a valid OUT topic with the value kept for it.
		/// </summary>
		public void Subscribe(RTDTopicBase topic, MessageArrivedHandler del) {
			IRTDRequest request = RTDRequestBuilderFactory.Create().BuildRequest(topic);
			Subscription subscription = new Subscription { Topic = topic, Handler = del, Key = Key(request) };
			object value = null;
			lock (itsLock) {
				itsSubscriptions.Add(subscription);
				if (topic.Direction == RTDTopicFactory.Direction.OUT) itsValues.TryGetValue(subscription.Key, out value);
			} // end lock
			Console.WriteLine("Subscribed {0} {1}", topic.ExcelTopicId, topic.Name);

			if (!request.IsValidRTDRequest()) {
				CompositeMessage reply = new CompositeMessage(true);
				reply.Add(request.CreateRtdDataMessage(null));
				Deliver(subscription, reply, Marker(request));
			} else if (!ReferenceEquals(value, null)) {
				Send(subscription, value);
			} // end if
		} // end Subscribe()

		public void Unsubscribe(RTDTopicBase topic, MessageArrivedHandler del) {
			int removed;
			lock (itsLock) {
				removed = itsSubscriptions.RemoveAll(s => s.Topic.ExcelTopicId == topic.ExcelTopicId && s.Topic.Name == topic.Name && Equals(s.Handler, del));
			} // end lock
			Console.WriteLine("{0} {1} {2}", removed > 0 ? "Unsubscribed" : "Not subscribed:", topic.ExcelTopicId, topic.Name);
		} // end Unsubscribe()

		/// <summary>
		/// A line of the data feed: the words of an OUT topic and its value.
		/// </summary>
		public void Feed(string line) {
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2) {
				Console.WriteLine("Type a topic and a value, e.g. OUT Fut CL Z15 Price 75.25");
				return;
			} // end if
			RTDTopicBase topic = new RTDOutboundTopic(0, words.Take(words.Length - 1).ToArray());
			IRTDRequest request = RTDRequestBuilderFactory.Create().BuildRequest(topic);
			if (request.IsValidRTDRequest())
				Publish(request, Value(words.Last()));
			else
				Console.WriteLine("{0}: {1}", topic.Name, Marker(request));
		} // end Feed()

		/// <summary>
		/// Keeps the value and sends it to every OUT subscriber of the same request.
		/// </summary>
		private void Publish(IRTDRequest request, object value) {
			string key = Key(request);
			List<Subscription> subscribers;
			lock (itsLock) {
				itsValues[key] = value;
				subscribers = itsSubscriptions.Where(s => s.Key == key && s.Topic.Direction == RTDTopicFactory.Direction.OUT).ToList();
			} // end lock
			Console.WriteLine("{0} = {1}", key, value);
			foreach (Subscription subscription in subscribers) Send(subscription, value);
		} // end Publish()

		/// <summary>
		/// Answers on the very topic the subscriber registered, so the value reaches its cell.
		/// </summary>
		private void Send(Subscription subscription, object value) {
			RTDTopicBase topic = new RTDOutboundTopic(subscription.Topic.ExcelTopicId, subscription.Topic.Name.Split(RTDTopicBase.TopicDelimiterAsChar)) { Value = value };
			Deliver(subscription, new SimpleMessage(topic, true), value);
		} // end Send()

		private void Deliver(Subscription subscription, IRTDMessage msg, object value) {
			try {
				subscription.Handler(msg);
				Console.WriteLine("Sent {0} {1}: {2}", subscription.Topic.ExcelTopicId, subscription.Topic.Name, value);
			} catch (Exception ex) {
				// A closed add-in can't be reached any more.
				Console.WriteLine("Dropped {0} {1}: {2}", subscription.Topic.ExcelTopicId, subscription.Topic.Name, ex.Message);
				lock (itsLock) itsSubscriptions.Remove(subscription);
			} // end try .. catch
		} // end Deliver()

		/// <summary>
		/// The fields the builder reads from a topic, so case and spacing it ignores don't matter.
		/// </summary>
		private static string Key(IRTDRequest request) {
			return string.Join("|", request.RequestType, request.ProductCode.Value, request.ContractCode.Value, request.Strike, request.DataField.Value);
		} // end Key()

		/// <summary>
		/// The marker an invalid request answers with.
		/// </summary>
		private static object Marker(IRTDRequest request) {
			object marker = null;
			request.CreateRtdDataMessage(null).Update((name, value) => marker = value);
			return marker;
		} // end Marker()

		/// <summary>
		/// A number where the text is one (read as the builder reads it), else the text.
		/// </summary>
		private static object Value(string text) {
			decimal number;
			return decimal.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number) ? (object) number : text;
		} // end Value()

		private class Subscription {
			public RTDTopicBase Topic;
			public MessageArrivedHandler Handler;
			public string Key;
		} // end class Subscription
	} // end class Broadcaster
} // end namespace WtmStandIn
