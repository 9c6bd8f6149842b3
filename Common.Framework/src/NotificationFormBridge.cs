using System;
using System.Windows.Forms;
using Common.Logging;
namespace Common.Framework
{
    /// <summary>
    /// This class is a skeleton bridge to an external message notifier (<see cref="INotificationForm"/>).
    /// </summary>
    [Serializable]
    public class NotificationFormBridge : INotificationFormBridge
    {
        /// <summary>
        /// This logger is static, so it is not part of the serialized state of the Serializable
        /// class.
        /// </summary>
        private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(NotificationFormBridge));
        /// <summary>
        /// Its arguments are id, message, icon and button text. A null delegate is accepted here
        /// and only fails later, when a notification is invoked.
        /// </summary>
        private GenericDelegate<Guid, String, MessageBoxIcon, String> itsNotifier;
        private GenericDelegate<Guid> itsCloser;

        /// <summary>
        /// Create a new instance of <see cref="NotificationFormBridge"/>
        /// </summary>
        public NotificationFormBridge(GenericDelegate<Guid, String, MessageBoxIcon, String> notifier, GenericDelegate<Guid> closer)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NotificationFormBridge] called");
            itsNotifier = notifier;
            itsCloser = closer;
        }

        #region Implementation Of INotificationFormBridge

        /// <summary>
        /// Closes the specified message.
        /// </summary>
        public virtual void Close(Guid messageID)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[Close] called");
            // This throws NullReferenceException when no closer delegate was supplied.
            itsCloser.Invoke(messageID);
        }

        /// <summary>
        /// Notifies the user of an error.
        /// </summary>
        /// <param name="message">The message.</param>
        public virtual void NotifyError(String message)
        {
            // A new Guid is made for each call, so the caller has no id for passing to Close
            // later.
            NotifyError(Guid.NewGuid(), message, String.Empty);
        }

        /// <summary>
        /// Notifies the user of an error with the unique message id.
        /// </summary>
        /// <param name="id">The unique id.</param>
        /// <param name="message">The message.</param>
        public virtual void NotifyError(Guid id, String message)
        {
            // An empty button text is passed on as the default when no button is named.
            NotifyError(id, message, String.Empty);
        }

        /// <summary>
        /// Notifies the user of an error with the button the user should click.
        /// </summary>
        /// <param name="id">The unique id.</param>
        /// <param name="message">The message.</param>
        /// <param name="button">The button.</param>
        public virtual void NotifyError(Guid id, String message, String button)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NotifyError] called");
            // Errors use the Hand icon. The id lets a later Close call find this same notice.
            itsNotifier.Invoke(id, message, MessageBoxIcon.Hand, button);
        }

        /// <summary>
        /// Notifies the user of an information message.
        /// </summary>
        /// <param name="message">The message.</param>
        public virtual void NotifyInformation(String message)
        {
            NotifyInformation(Guid.NewGuid(), message, String.Empty);
        }

        /// <summary>
        /// Notifies the user of an information message with a specified unique message id.
        /// </summary>
        /// <param name="id">The unique id.</param>
        /// <param name="message">The message.</param>
        public virtual void NotifyInformation(Guid id, String message)
        {
            NotifyInformation(id, message, String.Empty);
        }

        /// <summary>
        /// Notifies the user of an information messaeg and what button they should click.
        /// </summary>
        /// <param name="id">The unique id.</param>
        /// <param name="message">The message.</param>
        /// <param name="button">The button.</param>
        public virtual void NotifyInformation(Guid id, String message, String button)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[NotifyInformation] called");
            // Information messages use the Asterisk icon and share the notifier delegate with
            // errors.
            itsNotifier.Invoke(id, message, MessageBoxIcon.Asterisk, button);
        }
        #endregion
    }  
}
