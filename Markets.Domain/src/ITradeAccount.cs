/*
 * Trade account with a description that can be compared for equality with other trade accounts.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface ITradeAccount : IEquatable<ITradeAccount>
	{
		IString Description { get; }
	}
}
