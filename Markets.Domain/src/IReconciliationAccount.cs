/*
 * An orderable reconciliation account that carries only a description and supports generic and
 * non-generic comparison.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IReconciliationAccount : IComparable<IReconciliationAccount>, IComparable
	{
		IString Description { get; }
	}
}
