using System;

namespace Logging.Remote
{
   /// <summary>
   /// Definition of a TO representing a log message for a <see cref="RemoteAppender"/> instance
   /// </summary>
   [Serializable]
   public class RemoteAppenderLoggingInformation
   {
      /// <summary>
      /// Every field starts as an empty string and is always overwritten by the constructor, so no
      /// getter ever returns null.
      /// </summary>
      private String itsLevel = String.Empty;
      private String itsVersion = String.Empty;
      private String itsMessage = String.Empty;
      private String itsException = String.Empty;
      private String itsThreadName = String.Empty;
      private String itsDate = String.Empty;
      private String itsAddress = String.Empty;
      private String itsUniqueAddress = String.Empty;
      private String itsApplicationName = String.Empty;
      /// <summary>
      /// A tab separates the fields in ToString, keeping each label and value distinct when the
      /// output is split or viewed in columns.
      /// </summary>
      private static String theDelimiter = "\t";


      /// <summary>
      /// This constructor sets all relevant information to identify where the log message was generated and from what.
      /// </summary>
      /// <param name="level">The level of the log message (INFO, DEBUG, ERROR, etc)</param>
      /// <param name="version">The version of the application sending the log message</param>
      /// <param name="threadName">The thread name of which the log message came from</param>
      /// <param name="date">The timestamp when the log message was generated</param>
      /// <param name="message">The actual message of the log</param>
      /// <param name="exception">The exception details when relevant, if not relevant please pass <see cref="String.Empty"/></param>
      /// <param name="address">The IP address of the machine where the log message was generated</param>
      /// <param name="uniqueAddress">The unique identifier (MAC address) of the machine where the log message was generated</param>
      /// <param name="applicationSource">The application name which generated the log message</param>
      /// <exception cref="ArgumentException">If <paramref name="level"/> or <paramref name="applicationSource"/> or <paramref name="threadName"/> or <paramref name="address"/> or <paramref name="uniqueAddress"/> is null or empty string</exception>
      /// <exception cref="ArgumentNullException">If <paramref name="version"/> or <paramref name="exception"/> or <paramref name="message"/> is null</exception>
      public RemoteAppenderLoggingInformation(String level, String version, String threadName, DateTime date, String message, String exception, String address, String uniqueAddress, String applicationSource)
      {
         // The checks differ by field: level, threadName, address, uniqueAddress and
         // applicationSource reject both null and empty, while version, message and exception
         // reject only null, so an empty exception string means there was no error.
         if (String.IsNullOrEmpty(level)) throw new ArgumentException("level cannot be null or an empty string.");
         if (ReferenceEquals(version, null)) throw new ArgumentNullException("version");
         if (String.IsNullOrEmpty(threadName)) throw new ArgumentException("threadName cannot be null or an empty string.");
         if (ReferenceEquals(message, null)) throw new ArgumentNullException("message");
         if (ReferenceEquals(exception, null)) throw new ArgumentNullException("exception");
         if (String.IsNullOrEmpty(address)) throw new ArgumentException("address cannot be null or an empty string.");
         if (String.IsNullOrEmpty(uniqueAddress)) throw new ArgumentException("uniqueAddress cannot be null or an empty string.");
         if (String.IsNullOrEmpty(applicationSource)) throw new ArgumentException("applicationSource");

         itsLevel = level;
         itsVersion = version;
         itsThreadName = threadName;
         // The date is stored as text built from the current culture's short date and short time,
         // so seconds are lost and the format depends on the machine's locale. For example, a time
         // of 14:05:37 on a US-culture machine becomes "3/4/2010; 2:05 PM".
         itsDate = date.ToShortDateString() + "; " + date.ToShortTimeString();
         itsMessage = message;
         itsException = exception;
         itsAddress = address;
         itsUniqueAddress = uniqueAddress;
         itsApplicationName = applicationSource;
      }


      public virtual String Level
      {
         get { return itsLevel; }
      }

      public virtual String Version
      {
         get { return itsVersion; }
      }

      public virtual String Message
      {
         get { return itsMessage; }
      }

      public virtual String Exception
      {
         get { return itsException; }
      }

      public virtual String ThreadName
      {
         get { return itsThreadName; }
      }

      public virtual String Date
      {
         get { return itsDate; }
      }

      public virtual String Address
      {
         get { return itsAddress; }
      }

      public virtual String UniqueAddress
      {
         get { return itsUniqueAddress; }
      }

      public virtual String ApplicationName
      {
         get { return itsApplicationName; }
      }


      ///<summary>
      /// Returns a <see cref="String"/> of the log message notation of the object in a standardized format
      ///</summary>
      ///<returns>
      /// a <see cref="String"/> of the log message notation of the object in a standardized format
      ///</returns>
      public override string ToString()
      {
         // Level is not part of this text, and the "; " before Message follows the delimiter, so
         // the Version and Message parts are separated by a tab and a semicolon.
         return "Version: " + Version + theDelimiter
            + "; Message: " + Message + theDelimiter
            + "Exception: " + Exception + theDelimiter
            + "Application Name: " + ApplicationName + theDelimiter
            + "Thread Name: " + ThreadName + theDelimiter
            + "Date: " + Date + theDelimiter
            + "IP Address: " + Address + theDelimiter
            + "MAC Address: " + UniqueAddress;
      }
   }
}
