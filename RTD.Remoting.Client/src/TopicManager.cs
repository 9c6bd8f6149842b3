using System;
using System.Collections.Generic;

using Common.Framework;
using Common.Logging;
using RTD.Remoting.WellKnown;


namespace RTD.Remoting.Client {
	/// <summary>
	/// Provides a routing mechanism to relay topics to a remote <code>RTDServer</code>
	/// and vice-versa
	/// </summary>
	public class TopicManager {
		/// <summary>
		/// Each instance of TopicManager receives its own logger from a fresh LoggerManager.
		/// </summary>
		private static ILog theLog = new LoggerManager().GetLogger(typeof (TopicManager));

		private IBroadcasterManager itsBroadcasterManager;

		/// <summary>
		/// Keyed by topic name. Several Excel topic IDs can map to the same name, but only one
		/// topic object is stored per name.
		/// </summary>
		private IDictionary<string, RTDTopicBase> itsClientInterestedTopics = new DictionaryImp<string, RTDTopicBase>();
		private IDictionary<int, string> itsExcelInternalToTopics = new DictionaryImp<int, string>();
		/// <summary>
		/// Used as a set, where the value is always 1. Keys are topic objects, so equality of
		/// RTDTopicBase decides duplicates.
		/// </summary>
		private IDictionary<RTDTopicBase, int> itsUpdatedTopics = new DictionaryImp<RTDTopicBase, int>();
		/// <summary>
		/// Only the updated-topic set is guarded by this lock. The two lookup dictionaries are
		/// accessed without it.
		/// </summary>
		private SynchronizationLockObject itsLock = new SynchronizationLockObject("TopicManangerLock");

		/// <summary>
		/// Default constructor for this object
		/// </summary>
		/// <param name="manager"></param>
		public TopicManager(IBroadcasterManager manager) {
			if (theLog.IsTraceEnabled) theLog.Trace("[TopicManager] called");
			itsBroadcasterManager = manager;
		} // end TopicManager()

		/// <summary>
		/// Gets the syncrhonization lock to be used when taking multiple actions around
		/// common data structures
		/// </summary>
		public SynchronizationLockObject Lock {
			get { return (itsLock); }
		} //	end Lock

		/// <summary>
		/// Gets the total number of currently updated topics
		/// </summary>
		public virtual int UpdatedTopicCount {
			get { return (itsUpdatedTopics.Count); }
		} //	end UpdatedTopicCount

		/// <summary>
		/// Gets an enumerator that can be used to iterate over the current set
		/// of updated topics
		/// </summary>
		public ICollection<RTDTopicBase> UpdatedTopics {
			// Returns the live key collection, so callers should hold Lock while iterating because
			// Update and Unregister change it.
			get { return (itsUpdatedTopics.Keys); }
		} //	end UpdateTopics

		/// <summary>
		/// Indicates that the manager should have its list of changed topics cleared
		/// </summary>
		public virtual void ClearUpdatedTopics() {
			if (theLog.IsTraceEnabled) theLog.Trace("[ClearUpdatedTopics] called");

			using (SynchronizationLock lck = new SynchronizationLock(Lock)) {
				itsUpdatedTopics.Clear();
			} // end using
		} // end ClearUpdatedTopics()

		/// <summary>
		/// Provides a mechanisms to register the interest in a topic
		/// </summary>
		/// <param name="topic">The topic the calling client is interested in</param>
		public virtual void Register(RTDTopicBase topic) {
			if (theLog.IsTraceEnabled) theLog.Trace("[RegisterInterestIn] called");
			if (ReferenceEquals(topic, null)) throw new ArgumentNullException("topic");

			// Registering the same name again replaces the stored topic. The previous object is no
			// longer tracked, so the broadcaster is unsubscribed from it.
			RTDTopicBase previous;
			if (itsClientInterestedTopics.TryGetValue(topic.Name, out previous) && !ReferenceEquals(previous, topic))
				itsBroadcasterManager.Unsubscribe(previous);
			itsClientInterestedTopics[topic.Name] = topic;
			itsExcelInternalToTopics[topic.ExcelTopicId] = topic.Name;
			itsBroadcasterManager.Subscribe(topic);
		} // end RegisterInterestIn()

		/// <summary>
		/// Provides a mechanism for a client to unsubscribe from a topic
		/// </summary>
		/// <param name="topicID">the Excel generated ID for the topic</param>
		public virtual void Unregister(int topicID) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Unregister] called");

			// Unknown IDs are ignored, so disconnecting twice does nothing.
			if (itsExcelInternalToTopics.ContainsKey(topicID)) {
				string key = itsExcelInternalToTopics[topicID];
				itsExcelInternalToTopics.Remove(topicID);
				// The topic stays subscribed while another ID still shares its name.
				if (itsExcelInternalToTopics.Values.Contains(key)) return;
				RTDTopicBase topic = itsClientInterestedTopics[key];
				itsBroadcasterManager.Unsubscribe(topic);

				if (theLog.IsDebugEnabled) theLog.DebugFormat("[Unregister] Removing Subscription for {0}: '{1}'", key, topic);
				if (itsClientInterestedTopics.ContainsKey(key)) {
					itsClientInterestedTopics.Remove(key);
			  		itsExcelInternalToTopics.Remove(topicID);

					using (SynchronizationLock lockobj = new SynchronizationLock(Lock)) {
						itsUpdatedTopics.Remove(topic);
					} // end using
				} // end if()
			} // end if 
		} // end Unregister()

		/// <summary>
		/// Serves as a mechanism to determine if the client has already expressed interest
		/// in a topic
		/// </summary>
		/// <param name="topic">topic stream to lookup</param>
		/// <param name="currentValue">the currently stored value of the stream</param>
		/// <returns>True if the client is already subscribed to the topic specified</returns>
		public bool IsRegistered(string topic, out RTDTopicBase currentValue) {
			if (theLog.IsTraceEnabled) theLog.Trace("[IsRegistered] called");

			// Null or empty names throw here, so Update also throws for them rather than ignoring
			// them.
			if (string.IsNullOrEmpty(topic)) throw new ArgumentException("topic cannot be null or empty");
			return (itsClientInterestedTopics.TryGetValue(topic, out currentValue));
		} // end IsRegistered()

		/// <summary>
		/// Provides an update to the Value of a topic name with the value given
		/// </summary>
		/// <param name="topic"></param>
		/// <param name="value"></param>
		public void Update(string topic, object value) {
			if (theLog.IsTraceEnabled) theLog.Trace("[Update] called");

			RTDTopicBase currenttopic;
			if (IsRegistered(topic, out currenttopic)) {
				// Only changed values are marked, so RefreshData reports a topic once per real
				// change. Equals on boxed values compares by content, so 5 compared with 5 counts
				// as unchanged.
				if (!Equals(currenttopic.Value, value)) {
					using (SynchronizationLock lck = new SynchronizationLock(itsLock)) {
						// The topic's hash includes its value, so it leaves the set before the value
						// changes and is added again after, giving one entry per topic.
						itsUpdatedTopics.Remove(currenttopic);
						currenttopic.Value = value;
						itsUpdatedTopics[currenttopic] = 1;
					} // end using
				} // end if()
			} // end if()
		} // end Update()

		/// <summary>
		/// Provides a mechanism to update a set of topic names with a given
		/// set of updated values
		/// </summary>
		/// <param name="message"></param>
		public void UpdateValues(IRTDMessage message) {
			if (theLog.IsTraceEnabled) theLog.Trace("[UpdateValues] called");
			if (ReferenceEquals(message, null)) throw new ArgumentNullException("message");
			// The message calls Update once for each topic and value pair. Names that are not
			// registered are skipped.
			message.Update(Update);
		} // end UpdateValues
	} // end class TopicManager
} // end namespace RTD.Remoting.Client
