/*
 * A held lock; disposing it releases the lock, so it is taken in a using block.
 */
using System;

namespace Common.Framework
{
	/// <summary>
	/// A lock that is released by <see cref="IDisposable.Dispose"/>.
	/// </summary>
	public interface ILock : IDisposable
	{
	}
}
