/*
 * An orderable product identified by a trimmed, uppercased code, with a long name.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	public interface IProduct : IComparable<IProduct>, IComparable
	{
		IString LongName { get; }
		TrimmedAndUppercasedString Code { get; }
	}
}
