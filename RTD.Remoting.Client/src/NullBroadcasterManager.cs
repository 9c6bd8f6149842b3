namespace RTD.Remoting.Client
{
    using System;

    using Common.Logging;
    using RTD.Remoting.WellKnown;

    /// <summary>
    /// The broadcaster manager when the client could not connect to the host or something
    /// </summary>
    public class NullBroadcasterManager : IBroadcasterManager
    {
        #region Data members

        //--------------------

        /// <summary>
        /// The embedded broadcaster
        /// </summary>
        private NullBroadcaster itsBroadcaster;
        /// <summary>
        /// Raised when a message arrived
        /// </summary>
        private MessageArrivedHandler itsMessageArrivedHandler;

        #endregion

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="wtmInfo"></param>
        /// <param name="ex"></param>
        public NullBroadcasterManager(IWTMInfo wtmInfo, Exception ex)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NullBroadcasterManager] called");

            if (object.ReferenceEquals(ex, null)) ex = new NullReferenceException();
            if (object.ReferenceEquals(wtmInfo, null)) throw new ArgumentNullException("wtmInfo");

            this.itsBroadcaster = new NullBroadcaster(wtmInfo, ex);
            this.itsBroadcaster.MessageArrived += new MessageArrivedHandler(OnBroadcasterMessageArrived);
        }

        /// <summary>
        /// Forwards the message as appropriate
        /// </summary>
        /// <param name="msg"></param>
        private void OnBroadcasterMessageArrived(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OnBroadcasterMessageArrived] called");
            if (theLog.IsDebugEnabled) theLog.DebugFormat("[OnBroadcasterMessageArrived]: {0}", msg);

            if (itsMessageArrivedHandler != null) itsMessageArrivedHandler(msg);
        }

        #region IBroadcasterManager implementation
        //-----------------------

        /// <summary>
        /// Exception the client last caught while trying to Broadcast
        /// </summary>
        public Exception ExceptionSeen
        {
            get { return itsBroadcaster.ExceptionSeen; }
        }

        /// <summary>
        /// Send a msg to all parties
        /// </summary>
        /// <param name="msg">The message</param>
        public virtual void BroadcastMessage(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[BroadcastMessage] called");

            itsBroadcaster.BroadcastMessage(msg);
        }

        /// <summary>
        /// Subscribe to any updates for the specified topic
        /// </summary>
        /// <param name="topic"></param>
        public void Subscribe(RTDTopicBase topic)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Subscribe] called");

            //Do nothing
        }

        /// <summary>
        /// Unsubscribe to any updates for the specified topic
        /// </summary>
        /// <param name="topic"></param>
        public void Unsubscribe(RTDTopicBase topic)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Unsubscribe] called");

            //Do nothing
        }

        /// <summary>
        /// Message arrived
        /// </summary>
        public event MessageArrivedHandler MessageArrived
        {
            add { itsMessageArrivedHandler += value; }
            remove { itsMessageArrivedHandler -= value; }
        }

        /// <summary>
        /// The broadcaster
        /// </summary>
        public IWTMInfo WtmInfo
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[WtmInfo] called");

                return itsBroadcaster.WtmInfo;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose] called");

            // do nothing
        }


        /// <summary>
        /// The IBroadcaster
        /// </summary>
        public IBroadcaster Broadcaster
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[Broadcaster] called");

                return itsBroadcaster;
            }
        }

        #endregion

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(NullBroadcasterManager));

    }
}
