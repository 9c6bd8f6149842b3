/*
 * Event arguments that carry a list to handlers; the list reference is stored as given, so later
 * changes to it show through Values.
 */
#region usings

using System;
using System.Collections.Generic;
using Common.Logging;

#endregion

namespace Common.Framework
{
	[Serializable]
	public class ListEventArgs<T> : EventArgs
	{
		#region Private Data

		private IList<T> itsValues;

		#endregion

		#region Constructors
				
		public ListEventArgs(IList<T> values)
		{
			itsValues = values;
		}

		#endregion

		#region Properties

		public virtual IList<T> Values
		{
			get { return itsValues; }
		}

		#endregion
	}
}
