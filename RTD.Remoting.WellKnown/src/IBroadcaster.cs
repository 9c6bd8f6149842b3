namespace RTD.Remoting.WellKnown
{
    /// <summary>
    /// Interface to broadcast messages to clients subscribed to topics.
    /// Subscription on a topic is possible through
    /// IBroadcasterManager.Subscribe(...) remote method called
    /// from clients.
    /// </summary>
    public interface IBroadcaster
    {
        /// <summary>
        /// Raised for every broadcast message; Subscribe attaches a handler for one topic.
        /// </summary>
        event MessageArrivedHandler MessageArrived;
        void BroadcastMessage(IRTDMessage msg);
        void Subscribe(RTDTopicBase topic, MessageArrivedHandler del);
        void Unsubscribe(RTDTopicBase topic, MessageArrivedHandler del);
        IWTMInfo WtmInfo { get; }
    }

    /// <summary>
    /// A remote interface object derived from IBroadcaster.
    /// Allows to subscribe, unsubscribe, broadcast.
    /// </summary>
    public interface IBroadcasterManager : System.IDisposable  
    {
        /// <summary>
        /// Client-side facade; Subscribe takes only a topic, unlike IBroadcaster.
        /// </summary>
        event MessageArrivedHandler MessageArrived;
        IBroadcaster Broadcaster { get; }
        void BroadcastMessage(IRTDMessage msg);
        void Subscribe(RTDTopicBase topic);
        void Unsubscribe(RTDTopicBase topic);
        IWTMInfo WtmInfo { get; }
    }
}
