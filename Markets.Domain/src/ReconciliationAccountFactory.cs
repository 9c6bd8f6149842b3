/*
 * Builds a reconciliation account from an account string, returning an unknown-account object when
 * NullString.IsNull reports the input as null.
 */
using System;
using Common.Domain;

namespace Markets.Domain
{
	[Serializable]
	public class ReconciliationAccountFactory
	{
		public virtual IReconciliationAccount Create(IString account) {
			if(NullString.IsNull(account)) return new UnknownReconciliationAccount();

			return new ReconciliationAccount(account);
		}
	}
}
