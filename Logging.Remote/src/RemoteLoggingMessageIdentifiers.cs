using System;

namespace Logging.Remote
{
   /// <summary>
   /// Definition of a static holder class for all unique message identifiers used within the service
   /// </summary>
   [Serializable]
   public class RemoteLoggingMessageIdentifiers
   {
      public static Guid RemoteAppenderLoggingInformationMessageIdentifier
      {
         get { return theRemoteAppenderLoggingInformationMessageIdentifier; }
      }

      /// <summary>
      /// This fixed identifier tags RemoteAppenderLoggingInformation messages; it must stay the
      /// same wherever those messages are sent and read, or they will no longer be matched.
      /// </summary>
      private readonly static Guid theRemoteAppenderLoggingInformationMessageIdentifier = new Guid("0E9AE3B6-29C1-4cec-A3BB-DF3E2A63625F");
   }
}
