/*
 * Creates an object on first request and stores it in the caller's field through a ref parameter,
 * so later calls return it. SafeGet falls back to a default when the initializer throws.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	public class LazyFactory
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(LazyFactory));

		public static T Get<T>(ref T target) where T : class, new()
		{
			return Get(ref target, () => new T());
		}
		public static T Get<T>(ref T target, Function<T> initializer) where T : class
		{
			if (ReferenceEquals(target, null))
			{
				if (theLog.IsDebugEnabled)
					theLog.DebugFormat("[Get] initializing {0}", typeof(T));

				// A null result from the initializer leaves target null, so the next call runs the
				// initializer again.
				target = initializer();
			}

			return target;
		}
		public static T SafeGet<T>(ref T target, Function<T> initializer) where T : class
		{
			return SafeGet(ref target, initializer, default(T));
		}
		public static T SafeGet<T>(ref T target, Function<T> initializer, T defaultValue) where T : class
		{
			try
			{
				return Get(ref target, initializer);
			}
			catch (Exception e)
			{
				theLog.Debug("[SafeGet] initializing target to default value", e);

				// The default, null unless given, is stored in target. If it is null, a later call
				// retries the initializer.
				target = defaultValue;
				return target;
			}
		}
	}
}
