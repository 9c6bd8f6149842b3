using System.Linq;
namespace Common.Framework
{
	/// <summary>
	/// This class provides static methods to evaulate boolean expressions.
	/// </summary>
	public class Is
	{
		/// <summary>
		/// Convenience method to test for null values.
		/// </summary>
		public static bool Null(params object[] references)
		{
			// This returns true when the array itself is null or when any element is null. An
			// empty argument list therefore returns false.
			return ReferenceEquals(references, null) || references.Any(reference => ReferenceEquals(reference, null));
		}

		/// <summary>
		/// Convenience method to test for null or empty values.
		/// </summary>
		public static bool Null(params string[] references)
		{
			// For strings, an empty value counts the same as null.
			return ReferenceEquals(references, null) || references.Any(string.IsNullOrEmpty);
		}
	}
}
