/*
 * Maps text labels to security types through one lazily created shared instance. Text is trimmed
 * and upper-cased before matching, so " put " and "Put" both give an option type.
 */
using System;
using Common.Framework;

namespace Markets.Domain {
	[Serializable]
	public class ProductTypeFactory
	{
		#region Public Properties

		public static ProductTypeFactory Instance {
			get {
				return LazyFactory.Get(ref theInstance);
			}
		}

		#endregion

		public virtual ISecurityType Create(string text) {
			// Null or empty text throws here. Whitespace-only text passes, trims to empty, matches
			// nothing and throws the final ArgumentException.
			if (string.IsNullOrEmpty(text)) throw new ArgumentException("text cannot be null or empty");
			string trimmedAndUppercasedText = text.Trim().ToUpperInvariant();

			if(trimmedAndUppercasedText.Equals("FUT") || trimmedAndUppercasedText.Equals("FUTURE")) {
				return new FutureSecurityType();
			}
			// Put, call and their single letters all map to the same option type, so the put/call
			// side is not kept. "F" is not accepted here, unlike in SpreadLegTypeFactory.
			if( trimmedAndUppercasedText.Equals("OPT")  ||
					trimmedAndUppercasedText.Equals("OPTION") ||
					trimmedAndUppercasedText.Equals("PUT") ||
					trimmedAndUppercasedText.Equals("CALL") ||
					trimmedAndUppercasedText.Equals("P") ||
					trimmedAndUppercasedText.Equals("C"))
			{
				return new OptionSecurityType();
			}

			throw new ArgumentException("Could not create an ISecurityType instance from a text argument of: " + text);
		}

		#region Non-shared Fields

		private static ProductTypeFactory theInstance;

		#endregion
	}
}
