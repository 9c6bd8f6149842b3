/*
 * Callback signatures for delivering a message and for pushing one named topic value.
 */
namespace RTD.Remoting.WellKnown
{
    public delegate void MessageArrivedHandler(IRTDMessage msg);
    public delegate void UpdateMethod(string topic, object value);
}
