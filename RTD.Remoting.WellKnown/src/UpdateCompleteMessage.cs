/*
 * Message that requests a refresh, lists a single RTDUpdateCompleteTopic and leaves Update as a
 * no-op apart from tracing.
 */
using System;
using Common.Logging;
using System.Collections.Generic;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class UpdateCompleteMessage : IRTDMessage {
        public override string ToString() {
            return "UpdateCompleteMessage";
        }

        public virtual bool DoRefresh {
            get {
                if (theLog.IsTraceEnabled) theLog.Trace("[DoRefresh] getter called");
                return true;
            }
        }

        public IEnumerable<RTDTopicBase> TopicsInMessage {
            // A new topic is built on each read. Because such topics compare equal, a
            // CompositeMessage holding several of these messages lists the topic only once.
            get { return new[] {new RTDUpdateCompleteTopic()}; }
        }

        public void Update(UpdateMethod update) {
            if (theLog.IsTraceEnabled) theLog.Trace("[Update] called");
        }

        // ReSharper disable InconsistentNaming
        private static ILog theLog = new LoggerManager().GetLogger(typeof(UpdateCompleteMessage));
        // ReSharper restore InconsistentNaming
    }
}
