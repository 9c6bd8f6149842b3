using System;
using Common.Domain;
using Common.Logging;

namespace Logging.Remote
{
   /// <summary>
   /// Definition of a TO representing a log message originating from a <see cref="RemoteAppender"/> instance along with the credentials used by the <see cref="RemoteAppender"/> instance to 
   /// send said information.
   /// </summary>
   [Serializable]
   public class RemoteAppenderLoggingInformationAndCredentials
   {
      /// <summary>
      /// One logger is shared by every instance; each use is guarded by IsTraceEnabled so the trace
      /// strings are only built when tracing is on.
      /// </summary>
      private static ILog theLog = new LoggerManager().GetLogger(typeof (RemoteAppenderLoggingInformationAndCredentials));
      private IAuthenticationCredentials itsCredentials;
      private RemoteAppenderLoggingInformation itsLoggingInformation;
      private String itsEnvironment;

      /// <summary>
      /// This constructors sets all relevant information
      /// </summary>
      /// <param name="credentials">The credentials of the <see cref="RemoteAppender"/> instance sending the logging information</param>
      /// <param name="loggingInformation">The logging information from the <see cref="RemoteAppender"/> instance</param>
      /// <param name="environment">The environment the logging information is applicable to (AT, UAT, Blue, etc), Used to allow for a standardized way of seperating logs from different
      /// environments without requiring the application writer to set everything in their own configurations correctly as long as they use the remote log framework available.</param>
      /// <exception cref="ArgumentNullException">If <paramref name="credentials"/> or <paramref name="loggingInformation"/> is null</exception>
      /// <exception cref="ArgumentException">If <paramref name="environment"/> is null or an empty string</exception>
      public RemoteAppenderLoggingInformationAndCredentials(IAuthenticationCredentials credentials, RemoteAppenderLoggingInformation loggingInformation, String environment)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("RemoteAppenderLoggingInformationAndCredentials(IAuthenticationCredentials credentials, RemoteAppenderLoggingInformation loggingInformation) called");
         // All three checks run before any field is set, so a rejected call never yields a
         // half-filled object; an empty environment is refused as well as a null one.
         if (ReferenceEquals(credentials, null)) throw new ArgumentNullException("credentials");
         if (ReferenceEquals(loggingInformation, null)) throw new ArgumentNullException("loggingInformation");
         if (String.IsNullOrEmpty(environment)) throw new ArgumentException("environment cannot be null or empty");

         // The fields are assigned only here and have no setters, so after construction the
         // credentials, information and environment stay as given and are never null.
         itsCredentials = credentials;
         itsLoggingInformation = loggingInformation;
         itsEnvironment = environment;
      }


      /// <summary>
      /// The <see cref="IAuthenticationCredentials"/> of the <see cref="RemoteAppender"/> instance used to send the log message
      /// </summary>
      public virtual IAuthenticationCredentials Credentials
      {
         get
         {
            // The getters only trace and return the stored value; they add no checks because the
            // constructor already enforced non-null values.
            if (theLog.IsTraceEnabled) theLog.Trace("Credentials getter called");
            return itsCredentials;
         }
      }

      /// <summary>
      /// The environment who sent this message. This is typically of a standard wellknown environment names such as (UAT, AT, Blue, Standby). Used to allow for a standardized way 
      /// of seperating logs from different environments without requiring the application writer to set everything in their own configurations correctly as long as they use the 
      /// remote log framework available.
      /// </summary>
      public virtual String Environment
      {
         get
         {
            if (theLog.IsTraceEnabled) theLog.Trace("[Environment] called");
            return itsEnvironment;
         }
      }

      /// <summary>
      /// Access to the <see cref="RemoteAppenderLoggingInformation"/> sent by the <see cref="RemoteAppender"/> instance
      /// </summary>
      public virtual RemoteAppenderLoggingInformation LoggingInformation
      {
         get
         {
            if (theLog.IsTraceEnabled) theLog.Trace("LoggingInformation getter called");
            return itsLoggingInformation;
         }
      }
   }
}
