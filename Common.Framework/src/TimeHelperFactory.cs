/*
 * Keeps a process-wide, replaceable ITimeHelper: assigning Instance substitutes it, and reading
 * passes the field to LazyFactory together with a TimeHelper factory.
 */
using System;

namespace Common.Framework
{
	/// <summary>
	/// Factory class that returns a <see cref="ITimeHelper"/> implementation.
	/// </summary>
	[Serializable]
	public class TimeHelperFactory
	{
		private static ITimeHelper theInstance;

		public static ITimeHelper Instance
		{
			set { theInstance = value; }
			get
			{
				return LazyFactory.Get<ITimeHelper>(ref theInstance, () => new TimeHelper());
			}
		}
	}
}
