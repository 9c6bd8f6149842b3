/*
 * Orders contract dates by their Code, placing real dates first, then the NullContractDate
 * instance, then null references.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Common.Framework;
using Common.Logging;


namespace Markets.Domain
{
    [Serializable]
    public class ContractDateComparer : IComparer<IContractDate>, IComparer
    {
        private static ILog theLog = new LoggerManager().GetLogger(typeof (ContractDateComparer));

        public ContractDateComparer()
        {
            if (theLog.IsTraceEnabled) theLog.Trace("[ContractDateComparer] called");
        }

        public virtual int Compare(IContractDate x, IContractDate y)
        {
            if ((ReferenceEquals(null, x)) && (ReferenceEquals(null, y))) return 0;

            if (ReferenceEquals(null, x)) return 1;

            if (ReferenceEquals(null, y)) return -1;

            // Null checks come first, so a null argument sorts after the NullContractDate
            // instance: Compare(null, Instance) returns 1.
            if (Equals(NullContractDate.Instance, x))
            {
                if (Equals(NullContractDate.Instance, y)) return 0;

                return 1;
            }

            if (Equals(NullContractDate.Instance, y)) return -1;
            
            return x.Code.CompareTo(y.Code);
        }

        public virtual int Compare(object x, object y)
        {
            // An argument that is not an IContractDate becomes null through as, so it sorts last
            // like a null.
            return Compare(x as IContractDate, y as IContractDate);
        }
    }
}
