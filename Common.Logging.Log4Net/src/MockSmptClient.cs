/*
 * Stands in for an SMTP client without any network traffic. Send appends the message to an
 * in-memory list, and Clear empties that list. Host, port, SSL and credentials are plain stored
 * values with no checks and no effect.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace Common.Logging.Log4Net
{
    /// <summary>
    /// Defines an SMTP client that keeps sent messages in memory.
    /// </summary>
    public class MockSmptClient 
        : ISmtpClient
    {
        private ICredentialsByHost itsCredentials;
        private string itsHost;
        private int itsPort;
        private bool itsEnableSsl;
        /// <summary>
        /// SentMessages returns this same list, so callers see later sends and can change its
        /// contents. Messages are kept in send order.
        /// </summary>
        private IList<MailMessage> itsSentMessages = new List<MailMessage>();

        #region ISmtpClient

        /// <inheritdoc/>
        public virtual ICredentialsByHost Credentials
        {
            get { return itsCredentials; }
            set { itsCredentials = value; }
        }

        /// <inheritdoc/>
        public virtual bool EnableSsl
        {
            get { return itsEnableSsl; }
            set { itsEnableSsl = value; }
        }

        /// <inheritdoc/>
        public virtual string Host
        {
            get { return itsHost; }
            set { itsHost = value; }
        }

        /// <inheritdoc/>
        public virtual int Port
        {
            get { return itsPort; }
            set { itsPort = value; }
        }

        /// <inheritdoc/>
        public virtual IList<MailMessage> SentMessages
        {
            get { return itsSentMessages; }
        }

        /// <inheritdoc/>
        public virtual void Clear()
        {
            itsSentMessages.Clear();
        }

        /// <inheritdoc/>
        public virtual void Send(MailMessage message)
        {
            // No checks are made: a null message is stored as is, and sending the same message
            // twice records it twice.
            itsSentMessages.Add(message);
        }

        #endregion
    }
}
