using Common.Domain;

namespace Logging.Remote
{
   /// <summary>
   /// Definition of a service to retrieve a history of remote log data sent by <see cref="RemoteAppender"/> instances for a give range of dates.
   /// </summary>
   public interface ILoggingRetrievalService
   {
      /// <summary>
      /// Retrieves a history of the log messages sent by <see cref="RemoteAppender"/> instances which occured between a given range of dates.
      /// </summary>
      /// <param name="credentials">The credentials of the client attempting to make this retreval request</param>
      /// <param name="range">The range of dates to retrieve logging calls for</param>
      /// <returns>An array of <see cref="RemoteAppenderLoggingInformationAndCredentials"/> instances for all logging calls which occurred between the given date range with the 
      /// credential information of the sender of the logging information</returns>
      RemoteAppenderLoggingInformationAndCredentials[] RetrieveHistory(IAuthenticationCredentials credentials, DateRange range);
   }
}
