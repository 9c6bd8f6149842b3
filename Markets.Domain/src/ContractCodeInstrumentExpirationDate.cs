/*
 * Builds an instrument expiration date from a contract code by passing the code to
 * ContractDateFactory. If the factory throws, it falls back to a NullContractDate. Every date
 * property returns the date of that one contract date, so expiration, delivery, notice and trading
 * dates are all the same. Ordering and hashing are both taken from the contract date.
 */
#region Using Directives
using System;
using Common.Domain;
using Common.Framework;
#endregion

namespace Markets.Domain
{
    [Serializable]
    public class ContractCodeInstrumentExpirationDate : IInstrumentExpirationDate, IComparable<IInstrumentExpirationDate>
    {
        #region Private Members
        private IContractDate itsContractDate;
        #endregion

        #region Public Members

        public ContractCodeInstrumentExpirationDate(TrimmedAndUppercasedString contractCode)
        {
            // Any exception from the factory is caught, so a malformed or unrecognized code still
            // builds an object, backed by a NullContractDate.
            try
            {
                itsContractDate = new ContractDateFactory().Create((string)contractCode);
            }
            catch (Exception)
            {
                itsContractDate = new NullContractDate();
            }
        }

        public virtual IContractDate ContractDate
        {
            get { return itsContractDate; }
        }

        public virtual IDateTime ExpirationDate
        {
            get { return ContractDate.Date; }
        }

        public virtual IDateTime FirstDeliveryDate
        {
            get { return ContractDate.Date; }
        }

        public virtual IDateTime FirstNoticeDate
        {
            get { return ContractDate.Date; }
        }

        public virtual IDateTime FirstTradingDate
        {
            get { return ContractDate.Date; }
        }

        public virtual IDateTime LastDeliveryDate
        {
            get { return ContractDate.Date; }
        }

        public virtual IDateTime LastNoticeDate
        {
            get { return ContractDate.Date; }
        }

        public virtual IDateTime LastTradingDate
        {
            get { return ContractDate.Date; }
        }

        public virtual int CompareTo(IInstrumentExpirationDate other)
        {
            // Ordering depends only on the two contract dates. A null other throws when its
            // ContractDate is read.
            return ContractDate.CompareTo(other.ContractDate);
        }

        public override int GetHashCode()
        {
            // Codes that parse to equal contract dates hash alike, because only the contract date
            // feeds the hash.
            return ContractDate.GetHashCode();
        }

        #endregion
    }
}
