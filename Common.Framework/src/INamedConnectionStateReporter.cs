/*
 * Connection state with connect and disconnect events that carry a string.
 */
using System;

namespace Common.Framework
{
	public interface INamedConnectionStateReporter
	{
		event Action<string> Connected;
		event Action<string> Disconnected;

		bool IsConnected { get; }
	}
}
