/*
 * Registers disposables, singly or as a list, alongside an End call.
 */
using System;
using System.Collections.Generic;

namespace Common.Framework
{
	public interface IApplicationEndCleanup
	{
		void Add(IDisposable disposable);
		void Add(IList<IDisposable> disposables);
		void End();
	}
}
