/*
 * Implements IRemoteFactory by building objects in the current process through
 * FactoryHelper.Create. The url arguments appear only in debug logs and never affect what is
 * created.
 */
using System;

namespace Common.Framework
{
	[Serializable]
	public class LocalFactory : IRemoteFactory
	{
		public T CreateInstance<T>(Type typeToCreate, String url) where T : class
		{
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[CreateInstance]<T>(string typeToCreate, string url) called / TypeToCreate={0} URL={1}", typeToCreate, url);
			if (ReferenceEquals(typeToCreate, null)) throw new ArgumentNullException("typeToCreate");
			
			// The type built is typeToCreate, returned as T; the two can differ.
			return FactoryHelper.Create<T>(typeToCreate);
		}
		
		public static T CreateInstance<T>(String url) where T : class
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[CreateInstance] called");
			if (theLog.IsDebugEnabled) theLog.DebugFormat("[CreateInstance] {0} from {1}", typeof(T), url);
			
			// The static overload always builds exactly typeof(T).
			return FactoryHelper.Create<T>(typeof(T));
		}

		/// <summary>
		/// The logger is keyed on this class.
		/// </summary>
		static readonly Common.Logging.ILog theLog = new Common.Logging.LoggerManager().GetLogger(typeof(LocalFactory));
	}
}
