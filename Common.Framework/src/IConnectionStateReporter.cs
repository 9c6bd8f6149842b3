/*
 * Current connection state, with events raised on connect and disconnect.
 */
namespace Common.Framework
{
	public interface IConnectionStateReporter
	{
		event MethodInvokerDelegate Connected;
		event MethodInvokerDelegate Disconnected;

		bool IsConnected { get; }
	}
}
