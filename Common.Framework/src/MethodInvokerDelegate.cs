/*
 * Declares a parameterless, void-returning delegate for invoking a method.
 */
namespace Common.Framework
{
	public delegate void MethodInvokerDelegate();
}
