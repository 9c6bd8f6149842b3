using Common.Domain;

namespace Logging.Remote
{
   /// <summary>
   /// Definition of a service that <see cref="RemoteAppender"/> instances can send log messages to persistently if they cannot access the central logging facilities
   /// </summary>
   public interface ILoggingService
   {
      /// <summary>
      /// This method is used to send log messages from a <see cref="RemoteAppender"/> instance to store persistently. 
      /// </summary>
      /// <param name="credentials">The credentials of the <see cref="RemoteAppender"/> instance sending the log message</param>
      /// <param name="loggingInformation">An array of bytes which should be a serialized instance of a <see cref="RemoteAppenderLoggingInformationAndCredentials"/> </param>
      void ProcessMessage(IAuthenticationCredentials credentials, byte[] loggingInformation);
   }
}
