/*
 * A tradable instrument tied to a product, a security type and expiration dates. It reports
 * whether it has expired as of a given time or the current time, and it supports generic and
 * non-generic ordering and equality.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IInstrument : IComparable<IInstrument>, IComparable, IEquatable<IInstrument>
	{
		bool IsExpired(IDateTime valueDateTime);
		IInstrumentExpirationDate InstrumentExpirationDate { get; }
		bool IsExpiredAsOfCurrentDateTime { get; }
		IProduct Product { get; }
		ProductAndSecurityType ProductAndSecurityType { get; }
		IString ProductCodeAndContractCode { get; }
		ISecurityType SecurityType { get; }
	}
}
