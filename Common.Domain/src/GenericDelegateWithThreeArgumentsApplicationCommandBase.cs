using System;
using Common.Logging;
using Common.Framework;

namespace Common.Domain
{
	//WARNING: don't use this with methods taking long time...the power of DotNet OM..
	//	because till the GUI finishes execution of this method (in DotnetOM) the events generated will not be processed.
	//	IN OTHER WORDS: the lazy GUI thread is waiting to get over with this method, before it can process the rest of the events.
	public class GenericDelegateWithThreeArgumentsApplicationCommandBase<T, U, V> : ApplicationCommandBase
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof(GenericDelegateWithThreeArgumentsApplicationCommandBase<T, U, V>));
		
		public GenericDelegateWithThreeArgumentsApplicationCommandBase(TrimmedAndUppercasedString name, GenericDelegate<T, U, V> method, T methodArgumentOne, U methodArgumentTwo, V methodArgumentThree) : base(name)
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[GenericDelegateWithThreeArgumentsApplicationCommandBase] called");
			if (object.ReferenceEquals(method, null))
				throw new ArgumentNullException("method");
			
			itsMethod = method;
			itsMethodArgumentOne = methodArgumentOne;
			itsMethodArgumentTwo = methodArgumentTwo;
			itsMethodArgumentThree = methodArgumentThree;
		}

		public override void ExecuteWork()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteWork] called");
			itsMethod(itsMethodArgumentOne, itsMethodArgumentTwo, itsMethodArgumentThree);
		}
		
		private GenericDelegate<T, U, V> itsMethod;
		private T itsMethodArgumentOne;
		private U itsMethodArgumentTwo;
		private V itsMethodArgumentThree;
	}
}
