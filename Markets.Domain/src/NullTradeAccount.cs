/*
 * Stands in for a trade account with a null-object description, so callers can hold an account
 * object rather than a null reference. Equality is delegated to a shared TradeAccountComparer,
 * while the hash and the string form both come from the description.
 */
using System;
using Common.Framework;
using Common.Domain;
using Common.Logging;

namespace Markets.Domain
{
	/// <summary>
	/// An implementation of <see cref="ITradeAccount"/> in which each and every member
	/// returns a unique <see cref="Null"/> object.
	/// </summary>
	/// <remarks>Note the important difference between a <see cref="ITradeAccount"/> reference that
	/// is null and a reference that actually points to an instance of a <see cref="NullTradeAccount"/>
	/// class.</remarks>
	[Serializable]
	public class NullTradeAccount : ITradeAccount
	{
		private static ILog theLog = new LoggerManager().GetLogger(typeof (NullTradeAccount));
		/// <summary>
		/// One comparer instance is shared by all null accounts and is used only by Equals.
		/// </summary>
		static readonly TradeAccountComparer theComparer = new TradeAccountComparer();

		/// <summary>
		/// Constructs a instance of <see cref="NullTradeAccount"/>.
		/// </summary>
		public NullTradeAccount()
		{
			if (theLog.IsTraceEnabled) theLog.Trace("[NullTradeAccount] called");
		}


		/// <summary>
		/// Gets a description of this account.
		/// </summary>
		/// <value>The description.</value>
		public virtual IString Description
		{
			get
			{
				// Always the shared NullString instance, so every null account has the same
				// description.
				return NullString.Instance;
			}
		}


		/// <summary>
		/// Determines whether the specified <see cref="NullTradeAccount"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="NullTradeAccount"/> compared with this instance.</param>
		/// <returns>Value of <c>true</c> if the specified <see cref="NullTradeAccount"/> is equal to this instance.</returns>
		public virtual bool Equals(ITradeAccount obj)
		{
			// Equal when the comparer returns 0 for this pair; what counts as equal is decided
			// entirely by TradeAccountComparer.
			return theComparer.Compare(this, obj).Equals(0);
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="Object"/> compared with this instance.</param>
		/// <returns>Value of <c>true</c> if the specified <see cref="Object"/> is equal to this instance; Value of <c>false</c> otherwise.</returns>
		public override bool Equals(object obj)
		{
			// An argument that is not an ITradeAccount reaches the comparer as null.
			return Equals(obj as ITradeAccount);
		}

		/// <summary>
		/// The hash code value of this <see cref="NullTradeAccount"/> instance is based on its <see cref="Description"/>.
		/// </summary>
		/// <returns>A hash code value for this <see cref="NullTradeAccount"/> instance.</returns>
		public override int GetHashCode()
		{
			// All instances share this hash, because each one returns the same shared description
			// object.
			return Description.GetHashCode();
		}

		/// <summary>
		/// Returns the string form of the <see cref="Description"/>.
		/// </summary>
		/// <returns>The string form of the <see cref="Description"/>.</returns>
		public override string ToString()
		{
			// Gives the same text for every instance, since the description is the shared
			// NullString instance.
			return Description.ToString();
		}
	}
}
