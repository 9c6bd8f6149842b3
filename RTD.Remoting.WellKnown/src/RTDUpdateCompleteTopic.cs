/*
 * Fixed OUT topic with Excel id -1 and the single path element UPDATE_COMPLETE, so its Name is
 * "UPDATE_COMPLETE". All instances compare equal until a Value is set.
 */
using System;

namespace RTD.Remoting.WellKnown {
    [Serializable]
    public class RTDUpdateCompleteTopic : RTDTopicBase {
        public RTDUpdateCompleteTopic() : base(-1, new[] { updateCompleteTopic }) { }

        private const string updateCompleteTopic ="UPDATE_COMPLETE";

        public override RTDTopicFactory.Direction Direction {
            get { return RTDTopicFactory.Direction.OUT; }
        }
    }
}
