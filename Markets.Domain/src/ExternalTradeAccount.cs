/*
 * Represents a trade account held at an outside clearing firm, made of a required description and
 * a clearing firm code. Equality is decided by one shared static comparer. Hashing and printing
 * use the description alone.
 */
using Common.Domain;
using Common.Logging;
namespace Markets.Domain
{
    using System;

    [Serializable]
    public class ExternalTradeAccount : IExternalTradeAccount, ITradeAccount, IEquatable<ITradeAccount>
    {
        /// <summary>
        /// Without a firm code, the account gets PositiveInteger of Int32.MaxValue, so every
        /// account built this way carries the same default code.
        /// </summary>
        public ExternalTradeAccount(IString description) : this(description, new PositiveInteger(Int32.MaxValue))
        {
        }

        public ExternalTradeAccount(IString description, PositiveInteger clearingFirmCode)
        {
            // Trace logging runs before validation, so calls that are then rejected are still
            // logged.
            if (theLog.IsTraceEnabled) {
                theLog.Trace("[ExternalTradeAccount] called");
            }
            if (NullString.IsNull(description)) throw new ArgumentException("description cannot be equivalent to NullString");
            itsDescription = description;
            itsClearingFirmCode = clearingFirmCode;
        }

        private readonly IString itsDescription;
        private readonly PositiveInteger itsClearingFirmCode;
        private static ILog theLog = new LoggerManager().GetLogger(typeof(ExternalTradeAccount));
        /// <summary>
        /// All accounts share this one comparer instance, and Equals treats a comparison result of
        /// zero as equal.
        /// </summary>
        private static TradeAccountComparer theComparer = new TradeAccountComparer();

        #region IExternalTradeAccount Members

        public PositiveInteger ClearingFirmCode
        {
            get
            {
                return itsClearingFirmCode;
            }
        }

        #endregion

        #region ITradeAccount Members

        public virtual IString Description
        {
            get
            {
                return itsDescription;
            }
        }

        public virtual bool Equals(ITradeAccount obj)
        {
            return theComparer.Compare(this, obj).Equals(0);
        }

        #endregion

        #region From Object

        public override bool Equals(object obj)
        {
            return Equals(obj as ITradeAccount);
        }

        /// <summary>
        /// Only the description is hashed, so accounts that compare equal need matching
        /// descriptions for hashed collections to find them.
        /// </summary>
        public override int GetHashCode()
        {
            return Description.GetHashCode();
        }

        public override string ToString()
        {
            return Description.ToString();
        }

        #endregion
    }
}
