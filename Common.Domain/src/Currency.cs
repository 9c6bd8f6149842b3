/*
 * Holds a currency code and description as given, and writes itself as the code alone.
 */
using System;

namespace Common.Domain
{
	/// <summary>
	/// A currency given by its code and description.
	/// </summary>
	[Serializable]
	public class Currency : ICurrency
	{
		public Currency(string code, string description)
		{
			itsCode = code;
			itsDescription = description;
		}

		public virtual string Code
		{
			get { return itsCode; }
		}

		public virtual string Description
		{
			get { return itsDescription; }
		}

		/// <summary>
		/// The description is left out, so two currencies sharing a code print the same.
		/// </summary>
		public override string ToString()
		{
			return itsCode;
		}

		private string itsCode;
		private string itsDescription;
	}
}
