/*
 * Converts between spread leg types and their text or CFI code forms through one lazily created
 * shared instance. Text is trimmed and upper-cased, then matched against long and short labels;
 * ToShortString gives the reverse, single-letter form.
 */
using System;
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
	public class SpreadLegTypeFactory
	{
		#region Public Properties

		public static SpreadLegTypeFactory Instance
		{
			get { return LazyFactory.Get(ref theInstance); }
		}

		#endregion

		public virtual SpreadLegType Create(IString legType)
		{
			// Reads .Value from legType, so the IString reference itself must not be null.
			return Create(legType.Value);
		}

		public virtual SpreadLegType Create(string legType)
		{
			// After trimming and upper-casing, " f " becomes "F" and yields Future; any unlisted
			// label throws ArgumentException.
			switch (legType.Trim().ToUpper())
			{
				case "CALL":
					return SpreadLegType.Call;
				case "C":
					return SpreadLegType.Call;
				case "PUT":
					return SpreadLegType.Put;
				case "P":
					return SpreadLegType.Put;
				case "FUT":
					return SpreadLegType.Future;
				case "F":
					return SpreadLegType.Future;
				case "FUTURE":
					return SpreadLegType.Future;
				default:
					throw new ArgumentException("legType not supported");
			}
		}

		public virtual SpreadLegType Create(CFICode code)
		{
			// Only the three option and future CFI codes map; any other code throws, naming the
			// code in the message.
			switch (code)
			{
				case CFICode.OptionCall:
					return SpreadLegType.Call;
				case CFICode.OptionPut:
					return SpreadLegType.Put;
				case CFICode.Future:
					return SpreadLegType.Future;
				default:
					throw new ArgumentException(
						string.Format(
							"CFICode mapping of {0} to SpreadLegType is not supported", (code)
						)
					);
			}
		}


		public virtual string ToShortString(SpreadLegType value)
		{
			// Inverse of the short labels accepted by Create: "C", "P" and "F" each turn back into
			// the same leg type.
			switch (value)
			{
				case SpreadLegType.Call:
					return "C";
				case SpreadLegType.Put:
					return "P";
				case SpreadLegType.Future:
					return "F";
				default:
					throw new ArgumentException("SpreadLegType is unknown");
			}
		}
		#region Non-shared Fields

		private static SpreadLegTypeFactory theInstance;

		#endregion
	}
}
