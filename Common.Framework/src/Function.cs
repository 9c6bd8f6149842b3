/*
 * Result-returning delegates for zero to three arguments, contravariant in their inputs and
 * covariant in their result.
 */
namespace Common.Framework
{
	public delegate TResult Function<out TResult>();
	public delegate TResult Function<in T, out TResult>(T state);
	public delegate TResult Function<in T, in U, out TResult>(T argument1, U argument2);
	public delegate TResult Function<in T, in U, in V, out TResult>(T argument1, U argument2, V argument3);
}
