namespace Common.Logging
{
    #region Imports

    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Management class for MessageProperty associated with Message object of a logging event
    /// </summary>
    [Serializable]
    public class MessagePropertyManager
    {
        #region Fields

        private static MessagePropertyManager theInstance = new MessagePropertyManager();
        /// <summary>
        /// Storage is static and shared by every instance, so entries outlive any one manager and
        /// are visible across threads.
        /// </summary>
        private static IDictionary<Object, IDictionary<MessageProperty, object>> theStorage =
            new ConcurrentDictionary<object, IDictionary<MessageProperty, object>>();

        #endregion 

        #region Properties

        /// <summary>
        /// Singleton Instance
        /// </summary>
        public static MessagePropertyManager Instance
        {
            get { return theInstance; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Add message property to the message as identified by identifier
        /// </summary>
        /// <param name="message">Object representing the message</param>
        /// <param name="properties">IDictionary containing MessageProperty</param>
        public virtual void Add(Object message, IDictionary<MessageProperty, Object> properties)
        {
            // Adding again for the same message replaces its earlier dictionary instead of merging
            // with it.
            theStorage[message] = properties;
        }


        /// <summary>
        /// Determines if message property manager contains properties for the specified message
        /// </summary>
        /// <param name="message">Object representing the message</param>
        /// <returns>true if IDictionary contains MessageProperties for the message, false otherwise</returns>
        public virtual bool Contains(Object message)
        {
            // Keys are compared with the message object's own Equals and GetHashCode, so two equal
            // strings share one entry.
            return theStorage.ContainsKey(message);
        }


        /// <summary>
        /// Retrieves the associated message property with specified identifier
        /// </summary>
        /// <param name="message">Object representing the message</param>
        /// <returns>IDictionary containing MessageProperties for the message</returns>
        public virtual IDictionary<MessageProperty, Object> Get(Object message)
        {
            // Throws KeyNotFoundException when nothing was added for the message; call Contains
            // first.
            return theStorage[message];
        }


        /// <summary>
        /// Removes associated message property with specified identifier
        /// </summary>
        /// <param name="message">Object representing the message</param>
        public virtual void Remove(Object message)
        {
            // The check and the removal are two separate steps, so another thread can remove the
            // entry between them; Remove then just returns false.
            if (theStorage.ContainsKey(message)) theStorage.Remove(message);
        }



        #endregion
    }
}
