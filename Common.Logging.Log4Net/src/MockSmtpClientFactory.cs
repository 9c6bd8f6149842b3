/*
 * Create makes a new MockSmptClient on each call and records it in a static list, so every factory
 * instance shares one record of created clients. The static Clear empties each client's sent
 * messages and then the record itself.
 */
using System.Collections.Generic;

namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Defines a factory that creates <see cref="MockSmptClient"/> instances.
    /// </summary>
    public class MockSmtpClientFactory 
        : ISmtpClientFactory
    {
        /// <summary>
        /// Process-wide and shared by every factory instance. CreatedClients returns this list
        /// itself, not a copy.
        /// </summary>
        private static IList<MockSmptClient> theCreatedClients = new List<MockSmptClient>();

        #region ISmtpClientFactory

        /// <inheritdoc/>
        public virtual IList<MockSmptClient> CreatedClients
        {
            get { return theCreatedClients; }
        }

        #endregion

        /// <summary>
        /// Clears <see cref="CreatedClients"/>.
        /// </summary>
        public static void Clear()
        {
            // Each client is emptied before the list is cleared, because afterwards the clients
            // can no longer be reached through it.
            foreach (MockSmptClient client in theCreatedClients)
                client.Clear();
            theCreatedClients.Clear();
        }

        #region ISmtpClientFactory

        /// <inheritdoc/>
        public virtual ISmtpClient Create()
        {
            MockSmptClient client = new MockSmptClient();

            theCreatedClients.Add(client);

            return client;
        }

        #endregion
    }
}
