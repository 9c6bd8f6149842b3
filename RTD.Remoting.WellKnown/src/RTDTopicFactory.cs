/*
 * Maps a Direction value to the matching topic class: OUT builds an RTDOutboundTopic and IN an
 * RTDInboundTopic, both carrying the given Excel id and topic array.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown {
    public class RTDTopicFactory {
        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(RTDTopicFactory));
        // ReSharper restore InconsistentNaming

        public static RTDTopicBase CreateTopic(
            Direction direction,
            int excelTopicID,
            Array topic) {
            if (theLog.IsTraceEnabled) theLog.Trace("[CreateTopic] called");
            {
                if (ReferenceEquals(topic, null))
                    throw new ArgumentNullException("topic");
            }
            switch (direction) {
                case Direction.OUT:
                    return new RTDOutboundTopic(excelTopicID, topic);
                case Direction.IN:
                    return new RTDInboundTopic(excelTopicID, topic);
                default:
                    // Reached only by a Direction cast from an integer outside the two members,
                    // such as (Direction)2.
                    throw new Exception("Unknown topic-type: " + direction);
            }
        }

        /// <summary>
        /// IN is the first member, so a default or zero-initialised Direction is IN.
        /// </summary>
        public enum Direction {
            IN,
            OUT
        }
    }
}
