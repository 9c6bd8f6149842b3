using System;

namespace Common.Domain
{
	/// <summary>
	/// Money with no amount: its value is the not-a-number decimal.
	/// </summary>
	[Serializable]
	public class NullMoney : Money
	{
		public NullMoney() : base(NotANumberDecimal.Instance.Value)
		{
		}
	}
}
