using System;
using Common.Domain;

namespace Markets.Domain
{
	/// <summary>
	/// Base of the reconciliation accounts, ordered and shown by their description.
	/// </summary>
	[Serializable]
	public abstract class ReconciliationAccountBase : IReconciliationAccount
	{
		public abstract IString Description { get; }

		/// <summary>
		/// A null account sorts after this one.
		/// </summary>
		public virtual int CompareTo(IReconciliationAccount other)
		{
			if (ReferenceEquals(other, null)) return -1;
			return Description.CompareTo(other.Description);
		}

		public virtual int CompareTo(object obj)
		{
			return CompareTo(obj as IReconciliationAccount);
		}

		public override string ToString()
		{
			return Description.ToString();
		}
	}
}
