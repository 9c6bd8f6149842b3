namespace RTD.Remoting.Client
{
    using System;

    using Microsoft.Office.Interop.Excel;

    using RTD.Remoting.WellKnown;

    using Common.Logging;

    /// <summary>
    /// Represents an rtd server that refuses to broadcast or receive broadcasts, called when the normal startup entry point fails to initialise a proper broadcaster
    /// </summary>
    /// <remarks>
    /// Instead the client receives an ever changing status message
    /// </remarks>
    [Serializable]
    public class NullRTDServer : ICustomRTDServer
    {
        /// <summary>
        /// The embedded broadcaster
        /// </summary>
        private readonly NullBroadcasterManager itsBroadcasterManager;
        /// <summary>
        /// Call back to excel
        /// </summary>
        private IRTDUpdateEvent itsCallbackObject;

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="wtmInfo"><see cref="IWTMInfo"/> to use in the ctor of the embedded broadcaster</param>
        /// <param name="ex"></param>
        public NullRTDServer(IWTMInfo wtmInfo, Exception ex)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NullRTDServer] called");

            itsBroadcasterManager = new NullBroadcasterManager(wtmInfo, ex);
            itsBroadcasterManager.MessageArrived += new MessageArrivedHandler(OnBroadcasterMessageArrived);
        }

        /// <summary>
        /// Forwards any broadcast messages to the client so that they can be displayed in the workbook (if they don't do a refresh)
        /// </summary>
        /// <param name="msg"></param>
        private void OnBroadcasterMessageArrived(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OnBroadcasterMessageArrived] called");

            if (object.ReferenceEquals(msg, null)) return;
            if (msg.DoRefresh) itsCallbackObject.UpdateNotify();
        }

        #region ICustomRTDServer

        /// <summary>
        /// Gets the <see cref="IBroadcasterManager"/> in effect for this RTD Server
        /// </summary>
        public virtual IBroadcasterManager Broadcaster
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[Broadcaster] getter called");

                return itsBroadcasterManager;
            }
        }

        /// <summary>
        /// Always returns the failure message
        /// </summary>
        /// <param name="topicID"></param>
        /// <param name="strings"></param>
        /// <param name="getNewValues"></param>
        /// <returns></returns>
        public virtual object ConnectData(int topicID, ref Array strings, ref bool getNewValues)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ConnectData] called");

            getNewValues = true;
            return "#FAILED: " + itsBroadcasterManager.ExceptionSeen.Message;
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        /// <param name="topicID"></param>
        public virtual void DisconnectData(int topicID)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisconnectData] called");
        }

        /// <summary>
        /// Always signals alive
        /// </summary>
        /// <returns></returns>
        public virtual int Heartbeat()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Heartbeat] called");

            return 1;
        }

        /// <summary>
        /// Always returns a 0-size array
        /// </summary>
        /// <param name="topicCount"></param>
        /// <returns></returns>
        public virtual Array RefreshData(ref int topicCount)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RefreshData] called");

            topicCount = 0;
            return new object[2, topicCount];
        }

        /// <summary>
        /// Saves the call back object and signals alive
        /// </summary>
        /// <param name="callbackObject"></param>
        /// <returns></returns>
        public virtual int ServerStart(IRTDUpdateEvent callbackObject)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ServerStart] called");

            itsCallbackObject = callbackObject;
            return 1;
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        public virtual void ServerTerminate()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ServerTerminate] called");
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");

            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Does nothing
        /// </summary> 
        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");
        }

        #endregion

        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(NullRTDServer));
    }

}
