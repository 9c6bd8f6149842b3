/*
 * Obtains proxies to remote objects at a URL through Activator.GetObject. The instance method
 * takes the remote type explicitly and checks its arguments, while the static method uses T itself
 * as the remote type.
 */
namespace Common.Framework
{
    using System;
    using System.Runtime.Remoting;

    [Serializable]
    public class RemoteFactory : IRemoteFactory
    {
        #region IRemoteFactory Interface

        public T CreateInstance<T>(Type typeToCreate, string url) where T : class
        {
            if(theLog.IsDebugEnabled)
                theLog.DebugFormat("[CreateInstance]<T>(string typeToCreate, string url) called / TypeToCreate={0} URL={1}", typeToCreate, url);
            if(ReferenceEquals(typeToCreate, null))
                throw new ArgumentNullException("typeToCreate");
            if(string.IsNullOrEmpty(url))
                throw new ArgumentException("url cannot be null or empty");
            // The as-cast returns null rather than throwing when the proxy is not a T, so callers
            // must check the result.
            return Activator.GetObject(typeToCreate, url) as T;
        }

        public static T CreateInstance<T>(string url) where T : class
        {
            if (theLog.IsTraceEnabled)
                theLog.Trace("[CreateInstance] called");
            if (theLog.IsDebugEnabled)
                theLog.DebugFormat("[CreateInstance] {0} from {1}", typeof(T), url);
            // Here T serves as both the remote type and the result type.
            return Activator.GetObject(typeof(T), url) as T;
        }
        private static Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(RemoteFactory));
        #endregion
    }
}
