/*
 * Lets a message reach every handler registered in the same process. Callers subscribe to
 * MessageArrivedLocally, and LocallyHandleMessageArrived invokes those handlers with the message.
 * The handler list is held in one delegate field that is updated without locks. As a
 * MarshalByRefObject it can be reached across remoting boundaries, and returning null from
 * InitializeLifetimeService gives it a lease that never expires.
 */
using System;
using Common.Logging;

namespace RTD.Remoting.WellKnown
{
    [Serializable]
    public class BroadcastEventHelper : MarshalByRefObject, IEventHelper
    {
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof (BroadcastEventHelper));

        /// <summary>
        /// Returning null gives the remoting object an infinite lease, so the lease manager never
        /// disconnects it while clients still hold a proxy.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[InitializeLifetimeService] called");
            return null;
        }

        private MessageArrivedHandler _locallyHandleMessageArrived;

        public event MessageArrivedHandler MessageArrivedLocally
        {
            add
            {
                MessageArrivedHandler initialHandler;
                MessageArrivedHandler currentHandler = _locallyHandleMessageArrived;
                // Lock-free add: combine the handler into a snapshot of the field, then publish
                // with CompareExchange only if the field still holds that snapshot. If another
                // thread changed it meanwhile, the returned value becomes the new snapshot and the
                // loop retries, so no concurrent add or remove is lost.
                do
                {
                    initialHandler = currentHandler;
                    MessageArrivedHandler newHandler = (MessageArrivedHandler) Delegate.Combine(initialHandler, value);
                    currentHandler =
                        System.Threading.Interlocked.CompareExchange(ref _locallyHandleMessageArrived, newHandler,
                                                                     initialHandler);
                } while ((object) currentHandler != initialHandler);
            }
            remove
            {
                MessageArrivedHandler initialHandler;
                MessageArrivedHandler currentHandler = _locallyHandleMessageArrived;
                // Same retry loop as add. Delegate.Remove drops the last matching occurrence, and
                // removing a handler that is not present leaves the list unchanged.
                do
                {
                    initialHandler = currentHandler;
                    MessageArrivedHandler newHandler = (MessageArrivedHandler) Delegate.Remove(initialHandler, value);
                    currentHandler =
                        System.Threading.Interlocked.CompareExchange(ref _locallyHandleMessageArrived, newHandler,
                                                                     initialHandler);
                } while ((object) currentHandler != initialHandler);
            }
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread in subscription order, and an exception
        /// from one handler stops the rest and propagates to the caller.
        /// </summary>
        public virtual void LocallyHandleMessageArrived(IRTDMessage msg)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[LocallyHandleMessageArrived] called");
            // Thread-safe call
            var messageArrivedLocally = _locallyHandleMessageArrived;
            if (messageArrivedLocally != null)
                messageArrivedLocally(msg);
        }
    }
}
