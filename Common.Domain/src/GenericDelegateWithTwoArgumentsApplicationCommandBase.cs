#region Using Directives
using System;
using Common.Framework;
using Common.Logging;

#endregion

namespace Common.Domain
{
    /// <summary>
    /// Invokes a delegate that takes two arguments when the command is executed.  Useful for when you want to create a simple
    /// command that doesn't have a concrete type.
    /// </summary>
    public class GenericDelegateWithTwoArgumentsApplicationCommandBase<T, U> : ApplicationCommandBase
    {
        #region Constructor and Destructor

        /// <summary>
        /// Constructor for a Generic Delegate Application Command Base
        /// </summary>
        /// <param name="name">is the name of this command</param>
        /// <param name="method">is the method that will be invoked when this command executes</param>
        /// <param name="methodArgumentOne">is the first argument to the delegate</param>
        /// <param name="methodArgumentTwo">is the second argument to the delegate</param>
        /// <exception cref="ArgumentNullException">When the method is null</exception>
        public GenericDelegateWithTwoArgumentsApplicationCommandBase(TrimmedAndUppercasedString name, GenericDelegate<T, U> method, T methodArgumentOne, U methodArgumentTwo)
            : base(name)
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[GenericDelegateWithTwoArgumentsApplicationCommandBase] called");
            // The delegate is checked here so ExecuteWork can call it without a null test of its
            // own.
            if (ReferenceEquals(method, null))
                throw new ArgumentNullException("method");

            // Both arguments are captured at construction, so later changes to the caller's
            // variables do not reach the call unless the arguments are reference types mutated in
            // place.
            itsMethod = method;
            itsMethodArgumentOne = methodArgumentOne;
            itsMethodArgumentTwo = methodArgumentTwo;
        }

        #endregion

        /// <summary>
        /// Executes the business logic of the command.  The TemplateMethod pattern is executed on this method.
        /// </summary>
        /// <remarks>
        /// Pre-condition(s):
        ///     -- Method must not be null (this is in the constructor)
        /// </remarks>
        public override void ExecuteWork()
        {
            if(theLog.IsTraceEnabled) 
                theLog.Trace("[ExecuteWork] called");
            // Any exception thrown by the delegate propagates unchanged to whoever runs the
            // command.
            itsMethod(itsMethodArgumentOne, itsMethodArgumentTwo);
        }


        /// <summary>
        /// A logging instance to log any messages using Log4Net.
        /// </summary>
        private static ILog theLog = new LoggerManager().GetLogger(typeof(GenericDelegateWithTwoArgumentsApplicationCommandBase<,>));

        private GenericDelegate<T, U> itsMethod;
        private T itsMethodArgumentOne;
        private U itsMethodArgumentTwo;
    }
}
