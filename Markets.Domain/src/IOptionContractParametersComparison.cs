/*
 * Pairs an earlier and a later set of option contract parameters so the two can be compared.
 */
using Common.Exception;

namespace Markets.Domain
{
	public interface IOptionContractParametersComparison
	{
		IOptionContractParameters Earlier { get; }
		IOptionContractParameters Later { get; }
	}
}
