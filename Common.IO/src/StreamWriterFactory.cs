/*
 * Creates text writers for files: each Create call opens a new StreamWriterImp on the path,
 * passing the append and auto-flush choices through, and the caller owns and must dispose what it
 * gets.
 */
using System;
using Common.Logging;

namespace Common.IO
{
	[Serializable]
	public class StreamWriterFactory
		: ITextWriterFactory
	{
		public StreamWriterFactory ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[StreamWriterFactory] called");
		}
		#region ITextWriterFactory Members

		public virtual ITextWriter Create ( string filePath, bool append, bool autoFlush )
		{
			if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[Create] passed filePath: {0}; append: {1}; autoFlush: {2}", filePath, append, autoFlush);
			return new StreamWriterImp(filePath, append, autoFlush);
		}
		#endregion
		#region members
		private static ILog theLog = new LoggerManager().GetLogger(typeof(StreamWriterFactory));
		#endregion
	}
}
