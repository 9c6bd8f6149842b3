/*
 * Remoting client channel sink provider that wraps the sink from the next provider in a
 * SerializationExceptionHandlingSink. Next must be set before CreateSink is called, because
 * CreateSink calls Next.CreateSink. The constructor's properties and provider data are ignored.
 */
using System.Collections;
using System.Runtime.Remoting.Channels;

namespace Common.Framework
{
	public class SerializationExceptionHandlingClientSinkProvider : IClientChannelSinkProvider
	{
		private IClientChannelSinkProvider itsNextProvider;

		public SerializationExceptionHandlingClientSinkProvider(
			IDictionary properties,
			ICollection providerData)
		{
		}

		#region IClientChannelSinkProvider Members

		public virtual IClientChannelSinkProvider Next
		{
			get { return itsNextProvider; }
			set { itsNextProvider = value; }
		}

		public virtual IClientChannelSink CreateSink(
			IChannelSender channel, string url, object remoteChannelData)
		{
			IClientChannelSink nextSink = Next.CreateSink(channel, url, remoteChannelData);

			return new SerializationExceptionHandlingSink(nextSink);
		}

		#endregion
	}
}
