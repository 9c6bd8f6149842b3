/*
 * Converts a value of one type into a value of another.
 */
namespace Common.Framework
{
	public interface IConversionStrategy<TypeToConvertFrom, TypeToConvertTo>
	{
		TypeToConvertTo Convert(TypeToConvertFrom value);
	}
}
