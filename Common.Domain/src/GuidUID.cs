/*
 * Identifier holding a non-empty Guid: the parameterless constructor draws a new random Guid, the
 * string constructor parses the text with new Guid(string), and Guid.Empty throws
 * ArgumentException.
 */
using System;

namespace Common.Domain
{
	[Serializable]
	public class GuidUID : UIDBase
	{
		#region Construction

		public GuidUID() : this(Guid.NewGuid())
		{}

		public GuidUID(string id) : this(new Guid(id))
		{}
		
		public GuidUID(Guid id)
		{
			if (id.Equals(Guid.Empty)) throw new ArgumentException("id cannot be an empty Guid");
			itsValue = id;
		}

		#endregion

		#region Properties

		public override object Value
		{ 
			get
			{
				return itsValue;
			}
		}

		#endregion		

		#region Member Data

		Guid itsValue;

		#endregion		
	}
}
