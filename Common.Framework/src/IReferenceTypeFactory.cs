/*
 * Factory contract that returns an instance of reference type T on each Create call.
 */
namespace Common.Framework
{
	public interface IReferenceTypeFactory<T> where T : class
	{
		T Create();
	}
}
