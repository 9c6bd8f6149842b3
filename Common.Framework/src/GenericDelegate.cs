/*
 * Void delegates taking one to four contravariant arguments; the two-argument form carries
 * DynamicSerializationSurrogate's serialize callback.
 */
namespace Common.Framework
{
	public delegate void GenericDelegate<in T>(T state);
	public delegate void GenericDelegate<in T, in U>(T argument1, U argument2);
	public delegate void GenericDelegate<in T, in U, in V>(T argument1, U argument2, V argument3);
	public delegate void GenericDelegate<in T, in U, in V, in W>(T argument1, U argument2, V argument3, W argument4);
}
