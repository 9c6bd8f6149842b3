/*
 * Base for fixed trade session kinds. Each subclass passes a display value and a short code, which
 * are stored unchanged and returned as Value and Code. ToString shows the value.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public abstract class SessionTypeBase : ITradeSessionType
	{
		private IString itsType;
		private IString itsCode;

		protected SessionTypeBase(IString type, IString code)
		{
			itsType = type;
			itsCode = code;
		}

		#region ITradeSessionType Members

		public virtual IString Code
		{
			get
			{
				return itsCode;
			}
		}

		public virtual IString Value
		{
			get
			{
				return itsType;
			}
		}

		/// <summary>
		/// Calls Value.ToString, so a subclass that passed a null value would throw here.
		/// </summary>
		public override string ToString()
		{
			return Value.ToString();
		}

		#endregion
	}
}
