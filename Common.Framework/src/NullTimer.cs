/*
 * Timer that never fires by itself. Start, Stop and Enabled only flip a flag, Interval is stored
 * but unused, and Elapsed is raised only when a subclass calls OnTimerElapsed.
 */
using System;
using System.Threading;

namespace Common.Framework
{
	[Serializable]
	public class NullTimer : ITimer
	{
		public event EventHandler Elapsed;

		public virtual Boolean Enabled
		{
			get
			{
				return itsHasBeenStartedFlag;
			}
			set
			{
				itsHasBeenStartedFlag = value;
			}
		}

		public virtual Double Interval
		{
			get
			{
				return itsInterval;
			}
			set
			{
				itsInterval = value;
			}
		}

		public void Dispose()
		{
		}

		public virtual void Start()
		{
			itsHasBeenStartedFlag = true;
		}

		public virtual void Stop()
		{
			itsHasBeenStartedFlag = false;
		}

		protected virtual void OnTimerElapsed(Object sender, EventArgs args)
		{
			// Handlers receive this timer as sender, not the sender argument.
			if (!ReferenceEquals(Elapsed, null)) Elapsed(this, args);
		}

		Double itsInterval;
		Boolean itsHasBeenStartedFlag;
	}
}
