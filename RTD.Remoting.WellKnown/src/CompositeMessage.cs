/*
 * Groups several IRTDMessage instances into one message that itself implements IRTDMessage, so
 * callers can handle a batch like a single message. Add appends children and keeps them in
 * insertion order. Update forwards to each child in that order, and TopicsInMessage merges the
 * children's topics without repeats. Equality and hashing compare the refresh flag and the
 * children position by position, so two composites holding the same messages in a different order
 * are unequal.
 */
using System;
using System.Collections.Generic;
using Common.Logging;
using System.Text;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class CompositeMessage : IRTDMessage {
        /// <summary>
        /// The refresh flag is fixed here and is not derived from the children's own DoRefresh
        /// values.
        /// </summary>
        public CompositeMessage(bool doRefresh) {
            if (theLog.IsTraceEnabled) theLog.Trace("[CompositeMessage] called");
            itsDoRefresh = doRefresh;
        }

        public bool DoRefresh {
            get { return itsDoRefresh; }
        }

        /// <summary>
        /// The index follows insertion order; an index outside 0..Count-1 makes the underlying List
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public IRTDMessage this[int i] {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[this][i] called");
                return itsMessages[i];
            }
        }

        public IEnumerable<RTDTopicBase> TopicsInMessage {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[TopicsInMessage] called");
                IList<RTDTopicBase> allTopics = new List<RTDTopicBase>();

                foreach (IRTDMessage message in itsMessages) {
                    foreach (RTDTopicBase topicInMessage in message.TopicsInMessage) {
                        // Contains uses RTDTopicBase.Equals, which compares path contents, id,
                        // Updated and Value. A topic repeated across children therefore appears
                        // once, at its first position, and the scan grows quadratically with the
                        // number of topics.
                        if (!allTopics.Contains(topicInMessage))
                            allTopics.Add(topicInMessage);
                    }
                }
                return allTopics;
            }
        }

        public void Add(IRTDMessage message) {
            if (theLog.IsTraceEnabled) theLog.Trace("[Add] called");
            {
                if (ReferenceEquals(message, null))
                    throw new ArgumentNullException("message");
            }
            itsMessages.Add(message);
        }

        /// <summary>
        /// Returns false if obj is not a CompositeMessage.
        /// </summary>
        public override bool Equals(object obj) {
            return Equals(obj as CompositeMessage);
        }

        public bool Equals(CompositeMessage other) {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Order matters: children are compared index by index, each with its own Equals.
            if (other.itsMessages.Count != itsMessages.Count) return false;
            for (int i = 0; i < itsMessages.Count; i++)
                if (!itsMessages[i].Equals(other.itsMessages[i])) return false;
            return other.itsDoRefresh.Equals(itsDoRefresh);
        }

        public override int GetHashCode() {
            // Combines the hash codes of the inner messages in order, matching Equals.
            unchecked {
                int hash = itsDoRefresh.GetHashCode();
                foreach (IRTDMessage message in itsMessages)
                    hash = (hash * 397) ^ message.GetHashCode();
                return hash;
            }
        }

        public override string ToString() {
            if (theLog.IsTraceEnabled) theLog.Trace("[ToString] called");
            var result = new StringBuilder();
            // For two children the text reads like "RTD.Remoting.WellKnown.CompositeMessage COUNT:
            // 2 [(a)(b)]", with each child rendered by its ToString.
            result.AppendFormat("{0} COUNT: {1} ", GetType().FullName, itsMessages.Count);
            result.Append("[");
            foreach (IRTDMessage message in itsMessages)
                result.AppendFormat("({0})", message);
            result.Append("]");
            return result.ToString();
        }

        public void Update(UpdateMethod update) {
            if (theLog.IsTraceEnabled) theLog.Trace("[Update] called");
            // The same delegate goes to every child in insertion order; an exception from one
            // child stops the remaining ones.
            foreach (IRTDMessage message in itsMessages) {
                message.Update(update);
            }
        }

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(CompositeMessage));
        // ReSharper restore InconsistentNaming

        private bool itsDoRefresh;
        /// <summary>
        /// Starts empty and grows only through Add, which keeps null entries out.
        /// </summary>
        private IList<IRTDMessage> itsMessages = new List<IRTDMessage>();
    }
}
