namespace RTD.Remoting.Client
{
    using System;

    using Common.Logging;

    using RTD.Remoting.WellKnown;

    /// <summary>
    /// Represents an <see cref="IBroadcaster"/> that does not really do anything but log what it tried to do
    /// </summary>
    public class NullBroadcaster : IBroadcaster
    {
        /// <summary>
        /// Our known info about the wtm
        /// </summary>
        private IWTMInfo itsWtmInfo;
        /// <summary>
        /// The exception we failed with
        /// </summary>
        private Exception itsException;

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="wtmInfo"></param>
        /// <param name="ex"></param>
        public NullBroadcaster(IWTMInfo wtmInfo, Exception ex)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NullBroadcaster] called");

            itsWtmInfo = wtmInfo;
            itsException = ex;
        }

        #region IBroadcaster Members

        /// <summary>
        /// Raises when a message arrives by any of the means the <see cref="IBroadcaster"/> will tell you about
        /// </summary>
        public event MessageArrivedHandler MessageArrived;


        /// <summary>
        /// See <see cref="IWTMInfo"/>
        /// </summary>
        public IWTMInfo WtmInfo
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[WtmInfo] getter called");

                return itsWtmInfo;
            }
        }

        /// <summary>
        /// The exception we failed
        /// </summary>
        public Exception ExceptionSeen
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[ExceptionSeen] getter called");

                return itsException;
            }
        }

        /// <summary>
        /// Sends the msg to all interested parties
        /// </summary>
        /// <param name="msg"></param>
        public void BroadcastMessage(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[BroadcastMessage] called");

            if (theLog.IsDebugEnabled) theLog.DebugFormat("[BroadcastMessage]: {0}", msg);

            //convenience multicast
            if (MessageArrived != null)
                MessageArrived(msg);
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        /// <param name="topic"></param>
        public void Subscribe(RTDTopicBase topic, MessageArrivedHandler del)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Subscribe] called");
            
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        /// <param name="topic"></param>
        public void Unsubscribe(RTDTopicBase topic, MessageArrivedHandler del)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Unsubscribe] called");
        }

        #endregion

        private static ILog theLog = new LoggerManager().GetLogger(typeof(NullBroadcaster));
    }
}
