/*
 * Forwards IStream calls to the stream that subclasses return from the abstract Source property
 * and ties that stream's lifetime to the disposable base. Reads, writes, Position and Flush pass
 * straight through, while the argument-free Read returns the list StreamHelper.Read builds from
 * the source. On disposal the source is flushed and then disposed.
 */
using System;
using System.IO;
using Common.Logging;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Common.IO
{
	public abstract class StreamBase
		: Framework.DisposableBase, IStream
	{
		public abstract Stream Source { get; }

		protected  StreamBase ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[StreamBase] called");
		}

		protected StreamBase ( Stream stream )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[StreamBase(Stream stream)] called");
			// A null stream fails at once with ArgumentNullException.
			if ( Object.ReferenceEquals(stream, null) ) throw new ArgumentNullException("stream");
		}

		#region IStream Members

		public virtual void Flush()
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Flush] called");
			Source.Flush();
		}

		public virtual int Read ( byte[] buffer, int offset, int count )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Read] called");
			return Source.Read(buffer, offset, count);
		}

		public virtual List<byte> Read ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Read] called");
			return StreamHelper.Read(Source);
		}

		public virtual long Position
		{
			get
			{
				return Source.Position;
			}
			set
			{
				Source.Position = value;
			}
		}

		public virtual void Write ( byte[] buffer, int offset, int count )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[Write] called");
			Source.Write(buffer, offset, count);
		}

		#endregion

		/// <summary>
		/// Flush errors, including a source that is already disposed, are only logged at debug
		/// level, so the Dispose call on the source still runs.
		/// </summary>
		protected override void DisposeManagedResources ( )
		{
			if ( theLog.IsTraceEnabled ) theLog.Trace("[DisposeManagedResources] called");
			try
			{
				this.Source.Flush();
			}
			catch ( ObjectDisposedException ode )
			{
				if ( theLog.IsDebugEnabled ) theLog.DebugFormat("[DisposeManagedResources] {0}", ode.Message);
			}
			catch ( Exception e )
			{
				if ( theLog.IsDebugEnabled ) theLog.Debug("[DisposeManagedResources] error flushing stream", e);
			}
			this.Source.Dispose();
		}

		#region members
		private static ILog theLog = new LoggerManager().GetLogger(typeof(StreamBase));
		#endregion
	}
}
