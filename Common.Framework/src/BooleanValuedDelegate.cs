/*
 * Parameterless delegate returning a boolean, the kind that IAssertion.IsTrue takes.
 */
namespace Common.Framework
{
	public delegate bool BooleanValuedDelegate();
}
