/*
 * A do-nothing IRTDMessage: it never asks for a refresh, lists no topics (a new empty list on each
 * read) and ignores Update.
 */
using System;
using System.Collections.Generic;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    internal class NullRTDMessage : IRTDMessage {
        public bool DoRefresh {
            get { return false; }
        }

        public IEnumerable<RTDTopicBase> TopicsInMessage {
            get { return new List<RTDTopicBase>(); }
        }

        public void Update(UpdateMethod update) {}
    }
}
