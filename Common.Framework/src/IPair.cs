/*
 * Two pair shapes: both items one type, or two types with equality.
 */
using System;

namespace Common.Framework
{
	public interface IPair<T>
	{
		T First { get; }
		T Second { get; }
	}

	public interface IPair<T, U> : IEquatable<IPair<T, U>>
	{
		T First { get; }
		U Second { get; }
	}
}
