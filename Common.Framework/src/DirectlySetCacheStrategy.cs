/*
 * A cache strategy whose refresh decision is one flag set from outside. SetShouldRefresh sets it,
 * and ShouldRefresh reports it whatever state is passed. Refresh clears it, so one request leads
 * to one refresh.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class DirectlySetCacheStrategy<T> : ICacheStrategy<T>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(DirectlySetCacheStrategy<>));

		private bool itsShouldRefresh;

		public virtual void Refresh(T state)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Refresh] called");

			itsShouldRefresh = false;
		}
		public virtual void SetShouldRefresh(bool value)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[SetShouldRefresh] called");

			itsShouldRefresh = value;
		}
		public virtual bool ShouldRefresh(T state)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[ShouldRefresh] called");

			return itsShouldRefresh;
		}
	}
}
