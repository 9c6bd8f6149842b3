/*
 * Shared IThreadPool slot: the getter hands LazyFactory a ThreadPool factory, and the setter
 * replaces the instance.
 */
using System;
using System.Threading;
using Common.Logging;



namespace Common.Framework
{
	[Serializable]
	public class ThreadPoolFactory
	{
		private static IThreadPool theInstance;
		public static IThreadPool Instance
		{
			get
			{
				return LazyFactory.Get(ref theInstance, () => new ThreadPool());
			}
			set
			{
				theInstance = value;
			}
		}
	}
}
