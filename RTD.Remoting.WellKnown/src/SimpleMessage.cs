/*
 * A serializable message that carries exactly one topic and a refresh flag. The topic is required
 * at construction and never replaced, while the refresh flag defaults to false and can be changed
 * later through its setter. Update hands the topic's name and value to the supplied callback.
 * Equality and hashing use the topic together with the flag.
 */
using System;
using System.Collections.Generic;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    public class SimpleMessage : IRTDMessage
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(SimpleMessage));
        private RTDTopicBase itsTopic;
        private bool itsDoRefresh;

        public SimpleMessage(RTDTopicBase topic)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SimpleMessage] called");
            // A null topic is rejected here so that ToString, Update and TopicsInMessage can use
            // it without further checks.
            if (ReferenceEquals(topic, null))
                throw new ArgumentNullException("topic");
            itsTopic = topic;
            itsDoRefresh = false;
        }

        public SimpleMessage(RTDTopicBase topic, bool doRefresh)
            : this(topic)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SimpleMessage](string topic, object topicValue, bool doRefresh) called");
            itsDoRefresh = doRefresh;
        }

        public virtual bool DoRefresh
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[DoRefresh] getter called");
                return itsDoRefresh;
            }
            set
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[DoRefresh] setter called");
                itsDoRefresh = value;
            }
        }

        public virtual RTDTopicBase Topic
        {
            get { return itsTopic; }
        }

        /// <summary>
        /// Returns a new one-element array on each read, so callers cannot replace the message's
        /// topic through it.
        /// </summary>
        public IEnumerable<RTDTopicBase> TopicsInMessage
        {
            get { return new[] { Topic }; }
        }
        

        public override bool Equals(object obj)
        {
            return Equals(obj as SimpleMessage);
        }

        public bool Equals(SimpleMessage other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Two messages are equal when their topics are equal by the topic's own Equals and
            // their refresh flags match. Because the flag is mutable, changing it changes both
            // equality and hash.
            return Equals(other.itsTopic, itsTopic) && other.itsDoRefresh.Equals(itsDoRefresh);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplies the topic hash by 397 and XORs in the flag hash. The unchecked block
                // lets the multiplication wrap instead of throwing.
                return ((itsTopic != null ? itsTopic.GetHashCode() : 0)*397) ^ itsDoRefresh.GetHashCode();
            }
        }

        public override string ToString()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ToString] called");
            return itsTopic.Name + ": " + itsTopic.Value;
        }

        public virtual void Update(UpdateMethod update)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Update] called");
            update(itsTopic.Name, itsTopic.Value);
        }
        
    }
}
