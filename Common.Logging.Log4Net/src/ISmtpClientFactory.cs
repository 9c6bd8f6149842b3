/*
 * Hands out ISmtpClient instances through Create, so callers need not construct one themselves.
 */
namespace Common.Logging.Log4Net
{
    public interface ISmtpClientFactory
    {
        ISmtpClient Create();
    }
}
