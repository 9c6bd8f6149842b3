/*
 * Event arguments carrying the State that a sender changed to. NewState is null until it is
 * assigned.
 */
using System;

namespace Common.Framework
{
    public class StateChangedEvent : EventArgs
    {
        private State itsNewState;

        #region Properties
        

        public virtual State NewState
        {
            get { return itsNewState; }
            set { itsNewState = value; }
        }

        #endregion
    }
}
