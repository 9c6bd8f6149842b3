using System;

namespace Common.Framework
{
	/// <summary>
	/// Delegate for retrieving an item.
	/// </summary>
	[Obsolete("Prefer Function<> over FunctionDelegate<>")]
	public delegate TResult FunctionDelegate<out TResult>();

	/// <summary>
	/// Delegate for retrieving an item with a single parameter.
	/// </summary>
	[Obsolete("Prefer Function<> over FunctionDelegate<>")]
	public delegate TResult FunctionDelegate<in T, out TResult>(T state);

	/// <summary>
	/// Delegate for retrieving an item with two parameters.
	/// </summary>
	[Obsolete("Prefer Function<> over FunctionDelegate<>")]
	public delegate TResult FunctionDelegate<in T, in U, out TResult>(T argument1, U argument2);
}
