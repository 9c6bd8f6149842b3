/*
 * Turns one RTD topic into the request object that describes it.
 */
namespace RTD.Remoting.WellKnown
{
    public interface IRTDRequestBuilder
    {
        IRTDRequest BuildRequest(RTDTopicBase topic);
    }
}
