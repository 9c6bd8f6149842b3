namespace RTD.Remoting.Client
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Remoting;

    using RTD.Remoting.WellKnown;

    /// <summary>
    /// The remoting set-up, the subscriptions and the clean-up of a <see cref="RemotingBroadcasterManager"/>
    /// </summary>
    public partial class RemotingBroadcasterManager
    {
        /// <summary>
        /// The topics subscribed through this manager, unsubscribed again when it is disposed
        /// </summary>
        private readonly List<RTDTopicBase> itsSubscribedTopics = new List<RTDTopicBase>();

        /// <summary>
        /// Configures .net REMOTING (if not done yet), gets the wellknown <see cref="IBroadcaster"/> and
        /// creates the <see cref="BroadcastEventHelper"/> that brings the server's messages to <see cref="HandleMessage"/>
        /// </summary>
        /// <param name="configFile">The remoting config file</param>
        private void InitializeObjects(string configFile)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[InitializeObjects] called");

            InitializeAndVerifyRemoting(configFile);

            foreach (WellKnownClientTypeEntry remoted in RemotingConfiguration.GetRegisteredWellKnownClientTypes())
            {
                if (remoted.ObjectType.Equals(typeof(IBroadcaster)))
                    Broadcaster = (IBroadcaster) Activator.GetObject(typeof(IBroadcaster), remoted.ObjectUrl);
            }

            itsEventHelper = new BroadcastEventHelper();
            itsEventHelper.MessageArrivedLocally += new MessageArrivedHandler(HandleMessage);
        }

        /// <summary>
        /// Subscribe to any updates for the specified topic
        /// </summary>
        /// <param name="topic"></param>
        public void Subscribe(RTDTopicBase topic)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Subscribe] called");

            if (object.ReferenceEquals(topic, null)) throw new ArgumentNullException("topic");

            Broadcaster.Subscribe(topic, new MessageArrivedHandler(itsEventHelper.LocallyHandleMessageArrived));
            lock (itsSubscribedTopics) itsSubscribedTopics.Add(topic);
        }

        /// <summary>
        /// Unsubscribe to any updates for the specified topic
        /// </summary>
        /// <param name="topic"></param>
        public void Unsubscribe(RTDTopicBase topic)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Unsubscribe] called");

            if (object.ReferenceEquals(topic, null)) throw new ArgumentNullException("topic");

            lock (itsSubscribedTopics) itsSubscribedTopics.Remove(topic);
            Broadcaster.Unsubscribe(topic, new MessageArrivedHandler(itsEventHelper.LocallyHandleMessageArrived));
        }

        /// <summary>
        /// Unsubscribes what is still subscribed and releases the <see cref="BroadcastEventHelper"/>
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Dispose(bool isDisposing)] called");

            if (object.ReferenceEquals(itsEventHelper, null)) return;

            RTDTopicBase[] subscribed;
            lock (itsSubscribedTopics) subscribed = itsSubscribedTopics.ToArray();
            foreach (RTDTopicBase topic in subscribed)
            {
                try
                {
                    Unsubscribe(topic);
                }
                catch (Exception ex)
                {
                    theLog.Error("[Dispose] failed to unsubscribe " + topic, ex);
                }
            }

            itsEventHelper.MessageArrivedLocally -= new MessageArrivedHandler(HandleMessage);
            RemotingServices.Disconnect(itsEventHelper);
            itsEventHelper = null;
        }
    }
}
