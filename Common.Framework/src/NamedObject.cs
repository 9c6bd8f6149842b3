/*
 * Pairs a name with a value of type T. Both are fixed in the constructor, with no null checks, and
 * read back through virtual getters that subclasses may override.
 */
using Common.Logging;  using System;

namespace Common.Framework
{
	[Serializable]
	public class NamedObject<T>
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(NamedObject<>));
		
		private string itsName;
    	private T itsValue;

		public NamedObject(string name, T value)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NamedObject] called");

			itsName = name;
			itsValue = value;
		}

		public virtual string Name
		{
			get { return itsName; }
		}

		public virtual T Value
		{
			get { return itsValue; }
		}
	}
}
