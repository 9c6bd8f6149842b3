namespace RTD.Remoting.Client
{
    using System;

    using Microsoft.Office.Interop.Excel;

    using RTD.Remoting.WellKnown;

    using Common.Framework;
    using Common.Logging;


    /// <summary>
    /// Represents an abstract base class for an RTD server
    /// </summary>
    [Serializable]
    public class RTDServer : ICustomRTDServer
    {

        #region Data member access

        //----------------------

        /// <summary>
        /// An <see cref="IRTDUpdateEvent"/> used to notify Excel of updates
        /// </summary>
        private IRTDUpdateEvent itsCallback;

        /// <summary>
        /// Gets the <see cref="IBroadcasterManager"/>
        /// </summary>
        private IBroadcasterManager itsMessageBroadcasterManager;

        /// <summary>
        /// Manages all of the topics subscribed to this server
        /// </summary>
        private TopicManager itsTopicManager;

        #endregion

        /// <summary>
        /// The ctor
        /// </summary>
        /// <param name="msgBroadcaster"></param>
        /// <exception cref="ArgumentNullException">msgbroadcaster is null</exception>
        public RTDServer(IBroadcasterManager msgBroadcaster)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RTDServer](msgBroadcaster) called");

            if (object.ReferenceEquals(msgBroadcaster, null)) throw new ArgumentNullException("msgBroadcaster");

            try
            {
                //hang onto this so we can unsubscribe from it later
                itsMessageBroadcasterManager = msgBroadcaster;

                //subscribe to it, so we can update excel properly
                itsMessageBroadcasterManager.MessageArrived += new MessageArrivedHandler(OnBroadcasterMessageArrived);

                //setup the topic manager
                itsTopicManager = new TopicManager(itsMessageBroadcasterManager);
            }
            catch (Exception ex)
            {
                theLog.Error("[RTDServer] failed", ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the <see cref="IBroadcasterManager"/>
        /// </summary>
        public virtual IBroadcasterManager Broadcaster
        {
            get
            {
                if (theLog.IsTraceEnabled) theLog.Trace("[RemotingBroadcasterManager] getter called");

                return itsMessageBroadcasterManager;
            }
        }

        /// <summary>
        /// Accepts a request for a new topic.
        /// </summary>
        /// <param name="topicID">The RTD server-generated TopicID.</param>
        /// <param name="topicAsArray">The topic strings array.</param>
        /// <param name="getNewValues">A flag indicating if the topic is new.</param>
        /// <returns><see cref="object"/>The initial value of the topic. Can be a string, integer, floating point number, date, boolean, array, cell error, or empty.</returns>
        /// <exception cref="ArgumentNullException">When topicAsArray is NULL</exception>
        /// <exception cref="ArgumentException">When the rank of topicAsArray is not 1</exception>
        /// <exception cref="Exception">When an unsupported 'Direction' is specified by the user in excel</exception>
        public virtual object ConnectData(int topicID, ref Array topicAsArray, ref bool getNewValues)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ConnectData] called");

            if (object.ReferenceEquals(topicAsArray, null)) throw new ArgumentNullException("topicAsArray");
            if (topicAsArray.Rank != 1) throw new ArgumentException("Rank of topicAsArray needs to be == 1");

            // Create the topic by parsing instructions out of the topicAsArray
            RTDTopicBase topic = RTDTopicFactory.CreateTopic(RTDTopicBase.GetDirection(topicAsArray), topicID, topicAsArray);
            // ... if its an inbound topic, then send off an hello to the server so we know who to send things back to
            if (topic is RTDInboundTopic)
            {
                //send off an 'constructor' msg & register the client
                SimpleMessage msg = new SimpleMessage(topic);
                itsMessageBroadcasterManager.BroadcastMessage(msg);
                itsTopicManager.Register(topic);

                // and Return the timestamp
                return DateTime.Now;
            }
            // ... else if its an outbound topic, then handle registration of the topic w/o sending off a server msg (as there is nothing to send back right now)
            else if (topic is RTDOutboundTopic)
            {
                itsTopicManager.Register(topic);
                getNewValues = false;  // NOTE:  if the topic is going to be acquired via ConnectData, it should not use getNewValues
                return null;
            }
            // ... else error
            else
                throw new Exception("Unsupported Direction");
        }


        /// <summary>
        /// The specified RTD topic has been dropped from the Excel worksheet.
        /// This may free the topic to be collected if the client does not consider it as
        /// still in use.
        /// </summary>
        /// <param name="topicID">The topic ID to disconnect.</param>
        public virtual void DisconnectData(int topicID)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DisconnectData] called");
            
            // Will automatically send off a server message(if registered async)
            itsTopicManager.Unregister(topicID);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose()] called");

            Dispose(true);

            //dude don't even try to finalize this you are already disposed :)
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Used to inform Microsoft Excel that the RTD server is still
        /// alive and listening. This is called periodically, and a 
        /// return value of false is taken to mean that the RTD server has become
        /// inoperative and should be terminated.
        /// </summary>
        public virtual int Heartbeat()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Heartbeat] called");

            //signal we are alive - this is the same everwhere basically
            return 1;
        }


        /// <summary>
        /// Called when Excel has requested all the current topic values be refreshed.
        /// This occurs when the value of a topic is requested from Excel.
        /// Returns a two-dimensional array, with the first array being the topic IDs, and the second array being the corresponding values of each topic.
        /// </summary>
        /// <param name="topicCount">This must be set to the number of topics updated before returning from this subroutine.</param>
        /// <returns>A two-dimensional array, with the first array being the topic IDs, and the second array being the corresponding values of each topic.</returns>
        public virtual Array RefreshData(ref int topicCount)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[RefreshData] called");

            object[,] data;
            int index = 0;

            using (SynchronizationLock guard = new SynchronizationLock(itsTopicManager.Lock))
            {
                topicCount = itsTopicManager.UpdatedTopicCount;
                data = new object[2, topicCount];

                // Copy everything we have over
                foreach (RTDTopicBase topic in itsTopicManager.UpdatedTopics)
                {
                    data[0, index] = topic.ExcelTopicId;
                    data[1, index] = topic.Value;
                    ++index;
                }
                itsTopicManager.ClearUpdatedTopics();  // mark everything as not updated again
            }
            return data;
        }

        /// <summary>
        /// Called when Excel starts the RTD server.
        /// Keeps the callback object used to notify Excel of updates.
        /// </summary>
        public virtual int ServerStart(IRTDUpdateEvent callbackObject)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ServerStart] called");

            if (object.ReferenceEquals(callbackObject, null)) throw new ArgumentNullException("callbackObject");

            //hang onto this
            itsCallback = callbackObject;

            //signal we are alive - this is the same everwhere basically
            return 1;
        }

        /// <summary>
        /// Called just prior to Excel releasing RTD server object.
        /// Right now simply calls dispose, which will end up calling the explicit dispose(bool)
        /// </summary>
        public virtual void ServerTerminate()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ServerTerminate] called");

            Dispose();
        }

        /// <summary>
        /// Notify Excel that our topics are ready
        /// </summary>
        protected virtual void DataUpdateComplete()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DataUpdateComplete] called");

            if (!object.ReferenceEquals(itsCallback, null))
            {
                try
                {
                    itsCallback.UpdateNotify();
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    System.Threading.Thread.Sleep(10);
                    DataUpdateComplete();
                }
                catch (Exception ex)
                {
                    theLog.Error("[DataUpdateComplete] ", ex);
                }
            }
        }

        /// <summary>
        /// Performs all the correct actions required to Close/Dispose of this object(shutdown).
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");

            /*no-need to dispose our subscribers*/

            //dispose our broadcaster
            if (object.ReferenceEquals(itsMessageBroadcasterManager, null) == false)
            {
                itsMessageBroadcasterManager.MessageArrived -= new MessageArrivedHandler(OnBroadcasterMessageArrived);
                itsMessageBroadcasterManager.Dispose();
                itsMessageBroadcasterManager = null;
            }
        }

        /// 
        /// <summary>
        /// Performs the correct actions for an RTDMessage
        /// </summary>
        /// <param name="message"></param>
        protected virtual void UpdateData(IRTDMessage message)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[UpdateData] called");

            if (object.ReferenceEquals(message, null)) throw new ArgumentNullException("message");

            itsTopicManager.UpdateValues(message);
        }


        /// <summary>
        /// Forwards any broadcast messages to the client so that they can be displayed in the workbook
        /// </summary>
        /// <param name="msg"></param>
        private void OnBroadcasterMessageArrived(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[OnBroadcasterMessageArrived] called");

            //update what needs to be updated
            UpdateData(msg);

            //if we should refresh, let excel know
            if (msg.DoRefresh) DataUpdateComplete();
        }

        private static ILog theLog = new LoggerManager().GetLogger(typeof(RTDServer));
    }
}
