/*
 * Parameterless delegate returning a boolean, the same shape as BooleanValuedDelegate.
 */
namespace Common.Framework
{
	public delegate bool ConditionDelegate();
}
