/*
 * Checks a boolean delegate, with a caption and message for failure.
 */
namespace Common.Framework
{
	public interface IAssertion
	{
		void IsTrue(BooleanValuedDelegate assertionDelegate, string assertionCaption, string assertionMessage);
	}
}
