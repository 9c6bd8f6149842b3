using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Common.Logging;

namespace Common.Framework
{
    /// <summary>
    /// This serializationsurrogate is based on the prototype pattern.
    /// It provides a default surrogate that can be overriden by delegating to another surrogate.
    /// </summary>
    [Serializable]
    public class DelegatingSerializationSurrogate : ISerializationSurrogate
    {
        #region Constructors
        public DelegatingSerializationSurrogate()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[DelegatingSerializationSurrogate] called");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds the surrogate so ISerializationSurrogate interface can be correctly delegated.
        /// </summary>
        public virtual void AddSurrogate(Type type, ISerializationSurrogate surrogate)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[AddSurrogate] called");

            // The first surrogate registered for a type is kept; later registrations for it are
            // ignored.
            if(!itsSurrogates.ContainsKey(type)) itsSurrogates.Add(type, surrogate);
        }
        #endregion

        #region ISerializationSurrogate Members
        /// <summary>
        /// Delegates to the matching surrogate for the objects type within instance.
        /// </summary>
        public virtual void GetObjectData(object obj,
                                          SerializationInfo info,
                                          StreamingContext context)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[GetObjectData] called");

            // Lookup is by the exact runtime type, so subclasses need their own registration or a
            // KeyNotFoundException is thrown.
            itsSurrogates[obj.GetType()].GetObjectData(obj, info, context);
        }

        /// <summary>
        /// Delegates to the matching surrogate for the objects type within instance.
        /// </summary>
        public virtual object SetObjectData(object obj,
                                            SerializationInfo info,
                                            StreamingContext context,
                                            ISurrogateSelector selector)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[SetObjectData] called");

            return itsSurrogates[obj.GetType()].SetObjectData(obj, info, context, selector);
        }
        #endregion

        #region Fields
        static ILog theLog = new LoggerManager().GetLogger(typeof(DelegatingSerializationSurrogate));

        private Dictionary<Type, ISerializationSurrogate> itsSurrogates = new Dictionary<Type, ISerializationSurrogate>();
        #endregion
    }
}
