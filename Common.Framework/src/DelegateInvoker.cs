/*
 * Chooses between two actions at call time: the condition is evaluated once, and only the matching
 * action receives the argument.
 */
namespace Common.Framework
{
    using System;
    public class DelegateInvoker
    {
        #region Methods

        public void InvokeConditionalDelegate<T>(ConditionDelegate condition, Action<T> trueAction, Action<T> falseAction, T actionArgument)
        {
            if (condition())
                trueAction(actionArgument);
            else
                falseAction(actionArgument);
        }
        #endregion
    }
}
