/*
 * Base for RTD topics. It holds a topic path as an array of strings, an Excel topic id, a value
 * and an Updated flag, while subclasses supply only the direction. GenerateTopic joins a path into
 * a "|"-separated string, and Name, Append and ToString all build on it. GetDirection reads a
 * direction from the first element of a raw path. Equality and hashing cover path contents, id,
 * Updated and Value, so assigning Value changes both.
 */
using System;
using System.Text;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public abstract class RTDTopicBase {
        /// <summary>
        /// Char form of TopicDelimiter, suited to string.Split when a joined name is taken apart;
        /// both must stay the same single character.
        /// </summary>
        private static readonly char[] theTopicDelimiterAsChar = new char[] { '|' };
        public static char[] TopicDelimiterAsChar {
            get { return theTopicDelimiterAsChar; }
        }

        public static string TopicDelimiter {
            get { return theTopicDelimiter; }
        }

        public RTDTopicBase(
            int excelTopicId,
            Array topic) {
            if (theLog.IsTraceEnabled) theLog.Trace("[RTDInboundTopic](int, Direction, Array, object) called");
            {
                // An empty array is rejected with the same ArgumentNullException as a null one, so
                // every topic has at least one element.
                if (ReferenceEquals(topic, null) || topic.Length == 0)
                    throw new ArgumentNullException("topic");
            }

            ExcelTopicId = excelTopicId;
            Topic = topic;
        }

        public abstract RTDTopicFactory.Direction Direction { get; }

        public virtual int ExcelTopicId {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[ExcelTopicId] getter called");
                return itsExcelTopicId;
            }
            protected set {
                if (theLog.IsTraceEnabled) theLog.Trace("[ExcelTopicId] setter called");
                itsExcelTopicId = value;
            }
        }

        /// <summary>
        /// Recomputed on each read from the current path, for example "OUT|Fut|PRICE".
        /// </summary>
        public virtual string Name {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[InboundTopic] getter called");
                return GenerateTopic(Topic).ToString();
            }
        }

        public virtual bool Updated {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[Updated] getter called");
                return itsUpdated;
            }
            protected set {
                if (theLog.IsTraceEnabled) theLog.Trace("[Updated] setter called");
                itsUpdated = value;
            }
        }

        public virtual object Value {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[Value] getter called");
                return itsValue;
            }
            set {
                if (theLog.IsTraceEnabled) theLog.Trace("[Value] setter called");
                // Assigning any value, even null or the same value again, marks the topic updated.
                itsValue = value;
                itsUpdated = true;
            }
        }

        public virtual StringBuilder Append(Array subTopics) {
            if (theLog.IsTraceEnabled) theLog.Trace("[Append] called");
            {
                if (ReferenceEquals(subTopics, null))
                    throw new ArgumentNullException("subTopics");
                if (subTopics.Rank != 1)
                    throw new ArgumentException("SubTopic must have rank = 1");
                // Only an exact string[] passes, so an object[] holding strings is rejected too.
                if (!typeof(string[]).Equals(subTopics.GetType()))
                    throw new ArgumentException("SubTopic is the not a one-dimensional array");
            }

            // A path of {"OUT", "Fut"} with sub-topics {"PRICE"} gives {"OUT", "Fut", "PRICE"} and
            // the string "OUT|Fut|PRICE"; the stored path is left unchanged.
            Array longArray = new string[Topic.Length + subTopics.Length];
            Topic.CopyTo(longArray, 0);
            subTopics.CopyTo(longArray, Topic.Length);
            return GenerateTopic(longArray);
        }

        public override bool Equals(object obj) {
            return Equals(obj as RTDTopicBase);
        }

        public bool Equals(RTDTopicBase other) {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Path elements are compared in order with object.Equals, so topics with different
            // array instances but equal strings match.
            if (other.itsTopic.Length != itsTopic.Length) return false;
            for (int i =0; i < itsTopic.Length; i++) {
                if (!Equals(other.itsTopic.GetValue(i), itsTopic.GetValue(i))) return false;
            }
            return other.itsExcelTopicId == itsExcelTopicId &&
                other.itsUpdated.Equals(itsUpdated) &&
                    Equals(other.itsValue, itsValue);
        }

        public static StringBuilder GenerateTopic(Array topicHierarchy) {
            if (theLog.IsTraceEnabled) theLog.Trace("[FormTopic] called");
            {
                if (ReferenceEquals(topicHierarchy, null))
                    throw new ArgumentNullException("topicHierarchy");
                if (topicHierarchy.Rank != 1)
                    throw new ArgumentException("Rank of topicHierary needs to be == 1");
            }
            var result = new StringBuilder();
            // Each element is cast to string and trimmed. A non-string element therefore throws
            // InvalidCastException, and a null one throws NullReferenceException.
            foreach (string topicMember in topicHierarchy) {
                result.AppendFormat("{0}{1}", topicMember.Trim(), TopicDelimiter);
            }
            // Every element adds a trailing delimiter, so for a non-empty array this drops the
            // last one: {" IN ", "Fut"} becomes "IN|Fut|" and then "IN|Fut". An empty array yields
            // an empty builder.
            if (result.ToString().Contains(TopicDelimiter)) {
                result.Remove(result.Length - 1, 1);
            }
            return result;
        }

        public static RTDTopicFactory.Direction GetDirection(Array topic) {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetDirection] called");
            {
                if (ReferenceEquals(topic, null) || topic.Length == 0)
                    throw new ArgumentNullException("topic");
                if (topic.Rank != 1)
                    throw new ArgumentException("Rank of topic needs to be == 1");
            }
            // Reading at GetLowerBound(0) takes the first element even for arrays not based at
            // zero. A non-string first element becomes null through "as" and is rejected below.
            string inORoutAsString = topic.GetValue(topic.GetLowerBound(0)) as string;
            if (string.IsNullOrEmpty(inORoutAsString)) throw new ArgumentException("inOrOut at from topic cannot be null or empty");
            // Matching is exact and case-sensitive, so "in" or " IN " raises
            // UnrecognizedDirectionException.
            switch (inORoutAsString) {
                case "IN":
                    return RTDTopicFactory.Direction.IN;
                case "OUT":
                    return RTDTopicFactory.Direction.OUT;
                default:
                    throw new UnrecognizedDirectionException(inORoutAsString);
            }
        }

        public override int GetHashCode() {
            unchecked {
                // This hashes the array contents, so two topics that compare equal get the same
                // hash code even if they hold different array instances.
                int result = 0;
                if (itsTopic != null) {
                    foreach (object element in itsTopic) {
                        result = (result * 397) ^ (element != null ? element.GetHashCode() : 0);
                    }
                }
                // Id, Updated and Value are folded in after the path elements, the same fields
                // Equals checks.
                result = (result * 397) ^ itsExcelTopicId;
                result = (result * 397) ^ itsUpdated.GetHashCode();
                result = (result * 397) ^ (itsValue != null ? itsValue.GetHashCode() : 0);
                return result;
            }
        }

        public override string ToString() {
            // Produces text like "OUT|Fut|PRICE (5) :12.5": the joined path, the Excel id in
            // parentheses, then the value.
            return
                string.Format("{0} ({1}) :{2}", GenerateTopic(Topic), ExcelTopicId,
                    Value);
        }


        /// <summary>
        /// Unlike the constructor, the setter does no checks; anything assigned here must still be
        /// a one-dimensional array of strings for GenerateTopic and Append to accept it.
        /// </summary>
        protected virtual Array Topic {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[Topic] getter called");
                return itsTopic;
            }
            set {
                if (theLog.IsTraceEnabled) theLog.Trace("[Topic] setter called");
                itsTopic = value;
            }
        }

        private const string theTopicDelimiter = "|";
        private Array itsTopic;
        private int itsExcelTopicId;
        private bool itsUpdated;
        private object itsValue;

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RTDTopicBase));
        // ReSharper restore InconsistentNaming
    }
}
