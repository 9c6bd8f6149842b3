/*
 * Mail-sending contract: callers set host, port, SSL flag and credentials, then pass a prepared
 * MailMessage to Send.
 */
namespace Common.Logging.Log4Net
{
    using System.Net;
    using System.Net.Mail;

    public interface ISmtpClient
    {
        void Send( MailMessage message );

        ICredentialsByHost Credentials { get; set; }
        bool EnableSsl { get; set; }
        string Host { get; set; }
        int Port { get; set; }
    }
}
