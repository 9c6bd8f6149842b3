/*
 * Lets any number of instances share one lazily built object per StateType. The first non-null
 * factory passed to a constructor is kept in a static field, and later ones are ignored. Instance
 * builds the object on first read through LazyFactory.
 */
using System;
using Common.Logging;

namespace Common.Framework
{
	[Serializable]
	public class Monostate<StateType> where StateType: class
	{
		public Monostate(Function<StateType> factory)
		{
			if (theLog.IsTraceEnabled)
				theLog.Trace(@"[Monostate] called");

			if (ReferenceEquals(theFactory, null))
				theFactory = factory;
		}
		public virtual StateType Instance
		{
			get { return LazyFactory.Get(ref theInstance, theFactory); }
		}
//------------------------------------------------------------------------------------------------
		private static ILog theLog = new LoggerManager().GetLogger(typeof(Monostate<>));

		private static StateType        theInstance;
		private static Function<StateType> theFactory;
	}
}
