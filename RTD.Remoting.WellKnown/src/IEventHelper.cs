/*
 * Contract for an object that exposes a local message event and fires it on demand.
 */
namespace RTD.Remoting.WellKnown
{
    public interface IEventHelper
    {
        event MessageArrivedHandler MessageArrivedLocally;

        /// <summary>
        /// Fires MessageArrivedLocally event. 
        /// </summary>
        void LocallyHandleMessageArrived(IRTDMessage msg);
    }
}
