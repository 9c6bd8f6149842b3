/*
 * An application command that runs a delegate given at construction. The name goes to
 * ApplicationCommandBase, and ExecuteWork just invokes the stored delegate, so any exception it
 * throws reaches the caller. A null delegate is rejected in the constructor, so ExecuteWork always
 * has one to call.
 */
using System;
using Common.Framework;
using Common.Logging;

namespace Common.Domain
{
    public class MethodInvokerApplicationCommandBase : ApplicationCommandBase
    {
        #region Fields
        private MethodInvokerDelegate itsMethod;

        private static ILog theLog = new LoggerManager().GetLogger(typeof(MethodInvokerApplicationCommandBase));
        #endregion

        #region Constructors
        public MethodInvokerApplicationCommandBase(TrimmedAndUppercasedString name, MethodInvokerDelegate method)
            : base(name)
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[MethodInvokerApplicationCommandBase] called");
            if(ReferenceEquals(method, null))throw new ArgumentNullException("method");
            itsMethod = method;
        } 
        #endregion
        #region Methods
        #region Public
        public override void ExecuteWork()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ExecuteWork] called");
            itsMethod.Invoke();
        } 
        #endregion
        #endregion
    }
}
