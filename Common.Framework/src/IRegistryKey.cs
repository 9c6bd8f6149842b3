/*
 * A disposable registry key contract for opening sub-keys and listing their names. It also reads
 * typed values, with or without a default, and asserts an expected value.
 */
using System;

namespace Common.Framework
{
	public interface IRegistryKey : IDisposable
	{
		string Name { get; }

		void ExpectValue<T>(string name, T expected);
		IRegistryKey GetKey(string name);
		string[] GetSubKeyNames();
		T GetValue<T>(string name);
		T GetValue<T>(string name, T defaultValue);
	}
}
