using System;
using Common.Domain;
using Common.Framework;
using Common.Logging;

namespace Logging.Remote
{
   /// <summary>
   /// This is implementation of an object to assist in the full configured construction of a <see cref="RemoteAppender"/> instance for an application.
   /// </summary>
   [Serializable]
   public class RemoteAppenderManager : DisposableBase
   {
      /// <summary>
      /// A single static logger serves every manager; the trace call in the constructor and in
      /// disposal is skipped unless tracing is on.
      /// </summary>
      private static ILog theLog = new LoggerManager().GetLogger(typeof (RemoteAppenderManager));
      private RemoteAppender itsRemoteAppender;

      /// <summary>
      /// This constructor sets constructs an instance of itself using the supplied parameters to configure the <see cref="RemoteAppender"/> instance created internally. This object
      /// is only done as a convienience and to reduce the amount of duplicate code required to configure and maintain the <see cref="RemoteAppender"/> instance.
      /// </summary>
      /// <param name="loggingService">An instance of the <see cref="ILoggingService"/> to send log messages to</param>
      /// <param name="username">The username to use when sending the log message for authenticated purposes</param>
      /// <param name="password">The password to use when sending the log message for authenticated purposes</param>
      /// <param name="applicationSource">A vaild instance of an <see cref="IApplicationSource"/> to use as the application this is being used in</param>
      /// <param name="version">A vaild instance of an <see cref="IVersion"/> which will identify the version of the application being used</param>
      public RemoteAppenderManager(ILoggingService loggingService, String username, String password, IApplicationSource applicationSource, IVersion version)
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[RemoteAppenderManager] called");
         // The appender is created and fully configured here, so it is ready to send as soon as
         // the constructor returns.
         itsRemoteAppender = new RemoteAppender();
         itsRemoteAppender.SetServiceInstance(loggingService);
         itsRemoteAppender.UserName = username;
         itsRemoteAppender.Password = password;
         // applicationSource and version are dereferenced without a null check, so a null for
         // either throws NullReferenceException rather than ArgumentNullException.
         itsRemoteAppender.ApplicationSourceClass = applicationSource.Value.ToString();
         itsRemoteAppender.ApplicationVersion = version.ToString();
      }

      /// <summary>
      /// Flush runs before Dispose so any log messages still held by the appender are sent before
      /// it is torn down; reversing the order could drop them.
      /// </summary>
      protected override void DisposeManagedResources()
      {
         if (theLog.IsTraceEnabled) theLog.Trace("[DisposeManagedResources] called");
         itsRemoteAppender.Flush();
         itsRemoteAppender.Dispose();
      }

   }
}
