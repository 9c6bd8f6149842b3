/*
 * Adapts a StreamWriter to ITextWriter, opened either on a file path or on the Source of an
 * IStream. Every write goes straight to that writer, and disposal flushes buffered text before the
 * writer is released.
 */
using System.IO;
using System.Collections.Generic;
using Common.Framework;

using Common.Logging;

namespace Common.IO
{
	public class StreamWriterImp
		: DisposableBase, ITextWriter
	{
		private StreamWriter itsWriter;

		public StreamWriterImp ( string filePath, bool append, bool autoFlush )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[StreamWriterImp] called");
			// With append false an existing file is overwritten; with true new text goes to its
			// end.
			this.itsWriter = new StreamWriter(filePath, append);
			// When true, each write is pushed to the underlying stream at once instead of waiting
			// in the buffer.
			this.itsWriter.AutoFlush = autoFlush;
		}

		public StreamWriterImp ( IStream stream, bool autoFlush )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[StreamWriterImp] called");
			this.itsWriter = new StreamWriter(stream.Source);
			this.itsWriter.AutoFlush = autoFlush;
		}

		#region ITextWriter Members

		public virtual void Flush ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Flush] called");
			this.itsWriter.Flush();
		}

		public virtual void Write ( string text )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Write] called");
			this.itsWriter.Write(text);
		}

		public virtual void Write ( IEnumerable<string> lines )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Write] called");
			// A null sequence writes nothing; each item is written followed by a line terminator.
			if ( ReferenceEquals(lines, null) ) return;
			foreach ( string line in lines )
				this.itsWriter.WriteLine(line);
		}

		public virtual void WriteLine ( string text )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[WriteLine] called");
			this.itsWriter.WriteLine(text);
		}
		#endregion

		protected override void DisposeManagedResources ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[DisposeManagedResources] called");
			// Flushing first makes sure buffered text reaches the file or stream before the writer
			// goes away.
			this.Flush();
			Disposer.Dispose(this.itsWriter);
		}

		#region members
		private static ILog theLog = new LoggerManager().GetLogger(typeof(StreamWriterImp));
		#endregion
	}
}
