/*
 * Creates IThread objects from a name and a delegate. Create returns BackgroundThreadImp wrappers.
 * CreateSafe returns BackgroundThreadImpThatCatchesExceptions, whose threads are marked as
 * background. Instance hands out one shared factory, kept in theInstance through LazyFactory.
 */
using System;
using System.Threading;

namespace Common.Framework
{
	[Serializable]
	public class BackgroundThreadFactory : ThreadFactory
	{
		private static BackgroundThreadFactory theInstance;

		#region Implementation of IThreadFactory
	
		public override IThread CurrentThread
		{
			// Wraps the calling thread in a new object on every access, so two reads never return
			// the same wrapper instance.
			get { return new BackgroundThreadImp(Thread.CurrentThread); }
		}

		public static BackgroundThreadFactory Instance
		{
			get { return LazyFactory.Get(ref theInstance); }
		}
	
		public override IThread Create(string threadName, ThreadStart methodToCall)
		{
			return new BackgroundThreadImp(threadName, methodToCall);
		}

		public override IThread Create(string threadName, ParameterizedThreadStart methodToCall)
		{
			return new BackgroundThreadImp(threadName, methodToCall);
		}

		public override IThread CreateSafe(string threadName, ParameterizedThreadStart methodToCall)
		{
			return new BackgroundThreadImpThatCatchesExceptions(threadName, methodToCall);
		}

		public override IThread CreateSafe(string threadName, ThreadStart methodToCall)
		{
			return new BackgroundThreadImpThatCatchesExceptions(threadName, methodToCall);
		}

		#endregion
	}
}
