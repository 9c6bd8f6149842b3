using System;
using Common.Logging;
namespace Common.Framework
{
	/// <summary>
	/// This class is a nop (does nothing) instance of <see cref="IInterceptionFactory"/>.
	/// </summary>
	[Serializable]
	public class PassthroughInterceptionFactory : IInterceptionFactory
	{
		private static readonly ILog theLog = new LoggerManager().GetLogger(typeof(PassthroughInterceptionFactory));

		/// <summary>
		/// For information, <see cref="IInterceptionFactory.Create"/>.
		/// </summary>
		public virtual T Create<T>(T target)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[Create] called");
			// The same reference is returned, so no interception is added and no copy is made.
			return target;
		}
	}
}
