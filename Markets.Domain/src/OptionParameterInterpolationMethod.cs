using System.Collections.Generic;

namespace Markets.Domain
{
	/// <summary>
	/// Used to provide a list of readable strings representing the option parameter interpolation methods
	/// </summary>
	public static class OptionParameterInterpolationMethod
	{
		/// <summary>
		/// The order of these descriptions must match the index used by the UI.
		/// </summary>
		public static IList<string> OptionParameterInterpolationMethodDescriptions()
		{
			IList<string> descriptions = new List<string>();

			descriptions.Add("Linear");
			descriptions.Add("Linear - Square Root of Time");
			
			return descriptions;
		}
	}
}
